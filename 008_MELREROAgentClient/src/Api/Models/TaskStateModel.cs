/*
 * Holds a task's state as plain settable properties and turns it into an AgentTaskState through
 * ToEntity. ToEntity needs Links to hold a "self" entry.
 */
using System;
using System.Collections.Generic;
using MELRERO.Agent.Client.Properties;

namespace MELRERO.Agent.Client.Api.Models {

	public sealed class TaskStateModel {

	    private bool _canCancel;
	    private string _commandLine;
	    /// <summary>
	    /// May be null; ToEntity passes it to the entity unchanged.
	    /// </summary>
	    private DateTime? _endTime;
	    private Guid _engineId;
	    private Guid _id;
	    /// <summary>
	    /// ToEntity reads two keys: "self" is required, "argument" is optional. Each value it reads
	    /// goes through new Uri(string), so a relative or malformed value throws
	    /// UriFormatException.
	    /// </summary>
	    private Dictionary<string, string> _links;
	    private Guid _operationId;
	    private DateTime _startTime;

	    public bool CanCancel
	    {
	        get => _canCancel;
	        set => _canCancel = value;
	    }

	    public string CommandLine
        {
	        get => _commandLine;
	        set => _commandLine = value;
	    }

	    public DateTime? EndTime
	    {
	        get => _endTime;
	        set => _endTime = value;
	    }

	    public Guid EngineId
        {
	        get => _engineId;
	        set => _engineId = value;
	    }

	    public Guid Id
        {
	        get => _id;
	        set => _id = value;
	    }

	    public Dictionary<string, string> Links
        {
	        get => _links;
	        set => _links = value;
	    }

	    public Guid OperationId
        {
	        get => _operationId;
	        set => _operationId = value;
	    }

	    public DateTime StartTime
        {
	        get => _startTime;
	        set => _startTime = value;
	    }

	    /// <summary>
	    /// Pairs Id with the "self" URI as the task identifier. The argument URI is null when that
	    /// key is absent.
	    /// </summary>
	    internal AgentTaskState ToEntity() {
	        // Throws InvalidOperationException before any URI is parsed if Links is null or has no
	        // "self" key.
	        return _links == null || !_links.ContainsKey("self")
	            ? throw new InvalidOperationException(Resources.SelfLinkIsMissing)
	            : new AgentTaskState(
	            new AgentTaskIdentifier(_id, new Uri(_links["self"])),
	            _engineId,
	            _operationId,
	            _startTime,
	            _canCancel,
	            _endTime,
	            _commandLine,
	            _links.ContainsKey("argument") ? new Uri(_links["argument"]) : null);
	    }

	}

} // MELRERO.Agent.Client.Api.Models
