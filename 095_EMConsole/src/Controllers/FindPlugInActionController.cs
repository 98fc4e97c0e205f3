/*
 * Finds plug-in action types in assemblies on disk, creates an instance of each, and files them by
 * action group so other controllers can look them up. FindPlugInActions lists the matching files
 * and FindPluginsInFile loads each assembly and scans its exported types. TryGetBasePlugInAction
 * builds and configures an instance from the type's attribute, and AddActionGroups files it under
 * its group. The one shared instance holds a dictionary from group key to a PlugInGroupData, which
 * maps action ids to instances. Lookups by group or by id only return what earlier scans added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using PlugInActions;
using PlugInActions.Interfaces;

namespace EMConsole.Controllers
{
    public class FindPlugInActionController : Interfaces.IFindPlugInActionController
    {
	/// <summary>
	/// Key under which every plug-in whose action type fails IsRegisteredAction is filed, so such
	/// plug-ins can still be found by id.
	/// </summary>
	private const UEM.Helpers.ActionTypeFlags UnknownActionGroup = (UEM.Helpers.ActionTypeFlags)0x2000000000000000L;

	private static readonly object SingletonCreationLock = new object();
	private static FindPlugInActionController _instance;
	/// <summary>
	/// Keys are boxed ActionTypeFlags values. A boxed enum equals another only when both type and
	/// value match, so lookups must pass ActionTypeFlags, not a plain integer.
	/// </summary>
	private readonly IDictionary<object, PlugInGroupData> m_StandardPlugInActions = new Dictionary<object, PlugInGroupData>();

	#region Public Methods

	private FindPlugInActionController()
	{
	}

	#endregion

	public bool IsPlugInActionGroupPresent(UEM.Helpers.ActionTypeFlags actionGroup)
	{
	    // True as soon as the group has an entry, even one whose action map is empty, as after
	    // adding a null action.
	    return m_StandardPlugInActions.ContainsKey(actionGroup);
	}

	/// <summary>
	/// Searches the groups in dictionary order and returns the first instance with the id. One id
	/// can sit in two groups, because duplicates are rejected only within a group. Returns null
	/// when no group has it.
	/// </summary>
	public IBasePlugInAction FindPlugIn(string actionId)
	{
	    // Because we using ActionTypeFlags, we need to find all the actions in the collection.
	    foreach (var plugInGroupOptionalProcessingActions in m_StandardPlugInActions)
	    {
		var plugIn = plugInGroupOptionalProcessingActions.Value.FindPlugIn(actionId);
		if (plugIn != null)
		{
		    return plugIn;
		}
	    }

	    return null;
	}


	public List<IBasePlugInAction> FindPlugIns(object actionGroup)
	    {
	    PlugInGroupData groupData;
	    if (m_StandardPlugInActions.TryGetValue(actionGroup, out groupData))
	    {
		if (groupData != null)
		{
		    // Copies the values into a new list, so callers can sort or extend it without touching
		    // the stored group.
		    return new List<IBasePlugInAction>(groupData.Actions.Values);
		}
	    }

	    // Null, not an empty list, when the group was never filed, so callers must check for null.
	    return null;
	}

	#region Public Properties

	public static FindPlugInActionController Instance
	{
	    get
	    {
		lock (SingletonCreationLock)
		{
		    // Creation happens under the lock, so concurrent first calls share one instance; every
		    // later read also takes the lock.
		    return _instance ?? (_instance = new FindPlugInActionController());
		}
	    }
	}

	#endregion

	#region Public Methods

	public void AddActionGroups(UEM.Helpers.ActionTypeFlags actionType, IBasePlugInAction action)
	{
	    // If the action is not registered then treat it like an unknown plug-in by putting it in 
	    // the unknown event group
	    var actionGroup = actionType;

	    if (!UEM.Helpers.EventActionControl.IsRegisteredAction(actionType))
	    {
		actionGroup = UnknownActionGroup;
	    }

	    PlugInGroupData plugInGroupData = null;
	    // The first plug-in for a group creates its PlugInGroupData; a null action still creates
	    // the entry.
	    if (!m_StandardPlugInActions.TryGetValue(actionGroup, out plugInGroupData))
	    {
		plugInGroupData = new PlugInGroupData();
		m_StandardPlugInActions.Add(actionGroup, plugInGroupData);
	    }

	    plugInGroupData.AddActionGroup(action);
	}

	public void FindPlugInActions(string plugInActionDir, string searchOption)
	{
	    try
	    {
		// The second argument is used as the file-name search pattern, for example "*.dll", and
		// only the top directory is searched.
		var plugInFiles = Directory.GetFiles(plugInActionDir, searchOption);
		foreach(var currentFile in plugInFiles)
		{
		    try
		    {
			// A missing file is traced and the scan moves on. Any other exception from one file,
			// such as one from a file that is not an assembly, leaves the loop and this method.
			this.FindPluginsInFile(currentFile);
		    }
		    catch (FileNotFoundException ex)
		    {
			Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
			    "{0} was not found", ex.FileName));
		    }
		}
	    }
	    catch (DirectoryNotFoundException ex)
	    {
		// Traces the exception message, not the directory argument.
		Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
		    "The plug-in directory [{0}] was not found", ex.Message));
	    }
	    catch (FileNotFoundException ex)
	    {
		Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
		    "{0} was not found", ex.FileName));
	    }
	}

	public void FindPluginsInFile(string file)
	{
	    // get full file details for the dll
	    var assemblyFileDetails = AssemblyName.GetAssemblyName(file);

	    // load the dll so that we can determine the types
	    var assembly = Assembly.Load(assemblyFileDetails);

	    // lets get the plug-in from this type
	    foreach (var type in assembly.GetExportedTypes())
	    {
		IBasePlugInAction plugIn;
		// Types without either attribute, or without a public parameterless constructor, are
		// skipped.
		if (TryGetBasePlugInAction(type, out plugIn))
		{
		    // look at what commands we should add the plug-in to
		    AddActionGroups((UEM.Helpers.ActionTypeFlags)plugIn.ActionType, plugIn);
		}
	    }
	}

	/// <summary>
	/// Creates an instance of plug-in action. The default constructor of the plug-in is used.
	/// </summary>
	/// <param name="moduleType">Plug-in action type to instantiate.</param>
	/// <returns>An instance of <paramref name="moduleType"/> created using the module's default constructor.</returns>
	private static object CreateModule(Type moduleType)
	{
	    object module = null;

	    // Only a public parameterless instance constructor is found; without one this returns null
	    // and the type is not used as a plug-in.
	    ConstructorInfo constructorInfo = moduleType.GetConstructor(Type.EmptyTypes);

	    if (null != constructorInfo)
	    {
		module = constructorInfo.Invoke(null);
	    }

	    return module;
	}

	private static bool TryGetBasePlugInAction(Type type, out IBasePlugInAction plugin)
	{
	    plugin = null;

	    // The action attribute wins over the wizard attribute when a type carries both.
	    if (Attribute.IsDefined(type, typeof(PlugInActionAttribute)))
	    {
		// do we have a plug-in?
		var plugInAction =
		    (PlugInActionAttribute)Attribute.GetCustomAttribute(type, typeof(PlugInActionAttribute));
		// The direct cast throws if a type has the attribute but does not implement
		// IBasePlugInAction, and that exception leaves FindPluginsInFile.
		plugin = (IBasePlugInAction)CreateModule(type);

		if (plugin != null)
		{
		    plugin.ActionId = plugInAction.ActionId;
		    plugin.ActionType = plugInAction.ActionType;
		    plugin.MenuOrder = plugInAction.MenuOrder;

		    plugin.DisplayOptions = plugInAction.DisplayOptions;

		    plugin.ShowRunAs = plugInAction.ShowRunAs;

		    plugin.PlugInOrigin = plugInAction.PlugInOrigin;
		}
	    }
	    else if (Attribute.IsDefined(type, typeof(PlugInActions.Attributes.PlugInWizardAttribute)))
	    {
		// do we have a wizard?
		var plugInWizard = (PlugInActions.Attributes.PlugInWizardAttribute)Attribute.GetCustomAttribute(type,
		    typeof(PlugInActions.Attributes.PlugInWizardAttribute));

		if (plugInWizard != null)
		{
		    plugin = (IBasePlugInAction)CreateModule(type);

		    if (plugin != null)
		    {
			plugin.ActionId = plugInWizard.ActionId;
			plugin.ActionType = plugInWizard.ActionType;
			plugin.MenuOrder = plugInWizard.MenuOrder;
			// Wizards get only id, type, menu order and display options built from
			// SupportsOverride and false; ShowRunAs and PlugInOrigin keep the instance's own
			// values.
			plugin.DisplayOptions = new PlugInActionDisplayOptions(plugInWizard.SupportsOverride, false);
		    }
		}
	    }

	    return plugin != null;
	}

	#endregion

	/// <summary>
	/// Holds the plug-ins of one action group, keyed by ActionId.
	/// </summary>
	protected class PlugInGroupData
	{
	    private IDictionary<string, IBasePlugInAction> m_Actions;

	    public PlugInGroupData()
	    {
		m_Actions = new Dictionary<string, IBasePlugInAction>();
	    }

	    public IDictionary<string, IBasePlugInAction> Actions
	    {
		get { return m_Actions; }
	    }

	    public void AddActionGroup(IBasePlugInAction action)
	    {
		// The first instance with a given id wins, and later ones with the same id are dropped
		// without notice. A null ActionId makes the dictionary throw.
		if (action != null && !m_Actions.ContainsKey(action.ActionId))
		{
		    m_Actions.Add(action.ActionId, action);
		}
	    }

	    public IBasePlugInAction FindPlugIn(string actionId)
	    {
		IBasePlugInAction plugIn;

		if (m_Actions.TryGetValue(actionId, out plugIn))
		{
		    return plugIn;
		}
        
		return null;
	    }
	}
    }
}
