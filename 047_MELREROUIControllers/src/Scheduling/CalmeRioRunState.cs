/*
 * Holds the settings for one CalmeRio run, either template-based (template ID and name) or
 * script-based (script Uid, thread count, execution type, parameters), plus the remoting port, the
 * SSL flag and the target machines. WriteXml emits the fields as named child elements under a
 * CalmeRio element, and ReadXml reads them back by element name. When the serialized targets are
 * empty but still carry managed machine IDs, reading resolves those IDs through MachineController
 * into a fresh TargetMachines and blocks until that lookup finishes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class CalmeRioRunState : IXmlSerializable
{
    ScriptExecutionTypes _executionType;
    int _maxThreads;
    string _parameters;
    int _remotingPort;
    bool _remotingUseSsl;
    string _scriptName;
    Guid _scriptUid;
    TargetMachines? _targetMachines;
    int _templateId;
    string _templateName;
    /// <summary>
    /// Used only when ReadXml resolves target machines. It is null for an instance made with the
    /// parameterless constructor, and that null is passed on to the machine lookup.
    /// </summary>
    readonly IEventAggregator? _eventAggregator;

    /// <summary>
    /// Template-based run: only the template ID, the remoting options and the aggregator are set.
    /// The script fields keep their defaults, so ScriptUid is Guid.Empty.
    /// </summary>
    public CalmeRioRunState(int templateId, bool remotingUseSsl, int remotingPort, IEventAggregator eventAggregator)
    {
        Argument.Nonnegative(templateId, nameof(templateId));
        Argument.NotNull(eventAggregator, nameof(eventAggregator));
        _templateId = templateId;
        _remotingUseSsl = remotingUseSsl;
        _remotingPort = remotingPort;
        _eventAggregator = eventAggregator;
    }

    public CalmeRioRunState(Guid scriptUid,
        int maxThreads,
        ScriptExecutionTypes executionType,
        string? parameters,
        bool remotingUseSsl,
        int remotingPort,
        IEventAggregator eventAggregator)
    {
        // A script run needs a real script ID, so Guid.Empty is rejected before any field is set.
        if(scriptUid == Guid.Empty)
            throw new ArgumentException(Resources.InvalidScriptId, nameof(scriptUid));

        Argument.Nonnegative(maxThreads, nameof(maxThreads));
        Argument.NotNull(eventAggregator, nameof(eventAggregator));

        _scriptUid = scriptUid;
        _maxThreads = maxThreads;
        _executionType = executionType;
        _parameters = parameters;
        _remotingUseSsl = remotingUseSsl;
        _remotingPort = remotingPort;
        _eventAggregator = eventAggregator;
    }

    /// <summary>
    /// Unlike the public constructors, this one checks no arguments. It fills the script fields
    /// with fixed values: no script, one thread, Normal execution and empty parameters.
    /// </summary>
    internal CalmeRioRunState(
        TargetMachines targetMachines,
        int templateId,
        string templateName,
        bool remotingUseSsl,
        int remotingPort,
        IEventAggregator eventAggregator)
    {
        _targetMachines = targetMachines;
        _templateId = templateId;
        _templateName = templateName;
        _scriptUid = Guid.Empty;
        _maxThreads = 1;
        _executionType = ScriptExecutionTypes.Normal;
        _parameters = string.Empty;
        _remotingUseSsl = remotingUseSsl;
        _remotingPort = remotingPort;
        _eventAggregator = eventAggregator;
    }

    /// <summary>
    /// Leaves every field at its default, including a null event aggregator, so that ReadXml can
    /// fill the fields in.
    /// </summary>
    internal CalmeRioRunState() { }

    public ScriptExecutionTypes ExecutionType => _executionType;
    public int MaxThreads => _maxThreads;
    public string Parameters => _parameters;
    public int RemotingPort { get => _remotingPort; set => _remotingPort = value; }
    public bool RemotingUseSsl { get => _remotingUseSsl; set => _remotingUseSsl = value; }
    public string ScriptName { get => _scriptName; set => _scriptName = value; }
    public Guid ScriptUid => _scriptUid;
    public TargetMachines? TargetMachines { get => _targetMachines; set => _targetMachines = value; }
    public int TemplateId { get => _templateId; set => _templateId = value; }
    public string TemplateName { get => _templateName; set => _templateName = value; }

    public XmlSchema GetSchema() => throw new NotImplementedException();

    /// <summary>
    /// Walks the whole remaining stream and matches elements by name, so element order does not
    /// matter and unknown elements are skipped. The ReadElementContentAs calls already move the
    /// reader forward, so the loop calls reader.Read() only for nodes that were not consumed.
    /// </summary>
    public void ReadXml(XmlReader reader)
    {
        Argument.NotNull(reader, nameof(reader));

        while(!reader.EOF)
        {
            if(reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }

            switch(reader.Name)
            {
                case "templateId":
                    _templateId = reader.ReadElementContentAsInt();
                    continue;

                case "templateName":
                    _templateName = reader.ReadElementContentAsString();
                    continue;

                case "scriptUid":
                    // The Guid constructor throws FormatException when the text is not a valid
                    // Guid.
                    _scriptUid = new Guid(reader.ReadElementContentAsString());
                    continue;

                case "maxThreads":
                    _maxThreads = reader.ReadElementContentAsInt();
                    continue;

                case "executionType":
                    // The integer is cast to the enum without a range check, matching the integer
                    // that WriteXml emits.
                    _executionType = (ScriptExecutionTypes)reader.ReadElementContentAsInt();
                    continue;

                case "parameters":
                    _parameters = reader.ReadElementContentAsString();
                    continue;

                case "targetMachines":
                    // Deserializing consumes the whole targetMachines element. Wait blocks this
                    // thread until any machine lookup completes, and failures surface wrapped in
                    // an AggregateException.
                    ReadTargetMachinesAsync(reader, _eventAggregator, CancellationToken.None).Wait();
                    continue;

                case "remotingUseSsl":
                    _remotingUseSsl = reader.ReadElementContentAsBoolean();
                    continue;

                case "remotingPort":
                    _remotingPort = reader.ReadElementContentAsInt();
                    continue;
            }

            // For an unknown element, Read steps into its children rather than past them, so known
            // names nested inside, such as those under the CalmeRio wrapper, are still matched.
            reader.Read();
        }
    }

    /// <summary>
    /// Wraps everything in an CalmeRio element. The target machines are written first, under the
    /// root name XmlSerializer gives TargetMachines, and ReadXml must match that name.
    /// </summary>
    public void WriteXml(XmlWriter writer)
    {
        Argument.NotNull(writer, nameof(writer));

        writer.WriteStartElement("CalmeRio");

        var serializer = new XmlSerializer(typeof(TargetMachines));
        serializer.Serialize(writer, _targetMachines);

        // XmlConvert writes numbers, Guids and booleans in culture-independent forms that the
        // matching ReadElementContentAs calls and the Guid constructor parse back.
        writer.WriteElementString("templateId", XmlConvert.ToString(_templateId));
        writer.WriteElementString("templateName", _templateName);
        writer.WriteElementString("scriptUid", XmlConvert.ToString(_scriptUid));
        writer.WriteElementString("maxThreads", XmlConvert.ToString(_maxThreads));
        writer.WriteElementString("executionType", XmlConvert.ToString((int)_executionType));
        writer.WriteElementString("parameters", _parameters);
        writer.WriteElementString("remotingUseSsl", XmlConvert.ToString(_remotingUseSsl));
        writer.WriteElementString("remotingPort", XmlConvert.ToString(_remotingPort));

        writer.WriteEndElement();
    }

    private async Task ReadTargetMachinesAsync(XmlReader reader, IEventAggregator? eventAggregator, CancellationToken cancellationToken)
    {
        var serializer = new XmlSerializer(typeof(TargetMachines));
        _targetMachines = (TargetMachines?)serializer.Deserialize(reader);

        // A lookup is needed only when the deserialized target is empty yet lists managed machine
        // IDs. For example, an empty target with IDs 3 and 7 triggers a lookup of {3, 7}, while a
        // non-empty target is kept as read.
        if(!_targetMachines.IsEmpty || _targetMachines.ManagedMachineIds.Length == 0)
            return;

        // ToHashSet drops duplicate IDs before the lookup, and the machines found replace the
        // deserialized target.
        var machines = await MachineController.FindMachinesAsync(_targetMachines.ManagedMachineIds.ToHashSet(), eventAggregator, cancellationToken).ConfigureAwait(false);

        _targetMachines = new TargetMachines(machines);
    }
}
