/*
 * Rewrites old workflow action XML into the new action format, using upgrade rules read from
 * discovered component schemas. The constructor parses each schema and registers a Component for
 * every task upgrade entry, both under the old class name and under any other class names that
 * entry also upgrades. Upgrade looks up an action's Identifier and lets each registered Component
 * rebuild the action. It then recursively upgrades any sibling tasks those Components create. Each
 * Component runs an ordered Operations list of IUpgrade steps that read the old ActionProperties
 * and append typed ActionProperty elements to a new collection, stopping at the first step that
 * fails. A ComponentState object carries the invert flag from those steps to the finished Action,
 * while static helpers parse old values and format new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent.Extensions;

namespace WorkflowLibrary.SchemaUpgrade
{
	/// <summary>
	/// Built once from the schema list and afterwards only read: Upgrade and CanUpgrade look up the
	/// registry but never change it.
	/// </summary>
	public class TaskUpgrader
	{
		/// <summary>
		/// Maps an old task class name, which is an action's Identifier, to the Components that can
		/// rewrite it, using ordinal, case-sensitive keys. One Component object can sit under
		/// several keys: its own source class and each class it also upgrades. A key with several
		/// Components means Upgrade applies each of them in turn.
		/// </summary>
		private Dictionary<string, List<Component>> _components = new Dictionary<string, List<Component>>();


		/// <summary>
		/// Schemas are processed in list order, and Components are appended to their lists in that
		/// order, which is the order Upgrade later tries them. A schema whose parsing or rule
		/// loading throws is skipped, except for OutOfMemoryException. Entries registered from that
		/// schema before the exception stay in the registry.
		/// </summary>
		public TaskUpgrader(List<DiscoveredSchema> discoverSchema)
		{
			//Load the component defintions
			foreach (DiscoveredSchema ds in discoverSchema)
			{
				try
				{
					GeneratedSchemas.IxralioComponent.IxralioComponent hc = GeneratedSchemas.IxralioComponent.IxralioComponent.CreateFromText(ds.OriginalSchemaText, "");
					//Find components supporting schemaupgrade
					IEnumerable<GeneratedSchemas.IxralioComponent.Task> willUpgrade = hc.Task.Where(t => t.SchemaUpgrade.Count() != 0);

					// Only tasks with at least one SchemaUpgrade entry reach here; a task may
					// carry several entries, and each becomes its own Component.
					foreach (GeneratedSchemas.IxralioComponent.Task task in willUpgrade)
					{
						foreach (GeneratedSchemas.IxralioComponent.SchemaUpgrade upgrade in task.SchemaUpgrade)
						{
							// The old class name becomes the registry key, so actions whose
							// Identifier equals it are routed to this Component.
							string oldTaskName = upgrade.PropClass;

							//Add the new task
							if (!_components.ContainsKey(oldTaskName))
							{
								// Lists are created on first use so one key can gather Components
								// from several tasks and several schemas.
								_components[oldTaskName] = new List<Component>();
							}

							// The Component builds its operations now, so a malformed rule throws
							// here and the catch below abandons the rest of this schema.
							Component component = new Component(task, upgrade);
							//Add this for the class itself
							_components[upgrade.PropClass].Add(component);

							//Add this for any other classes it wishes to upgrade as well
							foreach (GeneratedSchemas.IxralioComponent.SuAlsoUpgrades also in upgrade.SuAlsoUpgrades)
							{
								string anotherTask = also.PropClass;
								if (!_components.ContainsKey(anotherTask))
								{
									_components[anotherTask] = new List<Component>();
								}

								// The same instance is shared, so an action of this other class is
								// rebuilt by the same rules and receives the same target
								// Identifier.
								_components[anotherTask].Add(component);
							}
						}
					}
				}
				catch (System.OutOfMemoryException)
				{
					// Memory exhaustion is passed on to the caller; every other exception only
					// abandons the current schema.
					throw;
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Returns an Actions element holding the rebuilt Action elements, or null in three cases:
		/// the identifier has no rules, every Component declined, or a created sibling task could
		/// not itself be upgraded. When two Components are registered for one identifier and both
		/// succeed, the result holds the actions of both in registration order.
		/// </summary>
		public XElement Upgrade(XElement xeOldAction)
		{
			XElement xeActions = null;
			if (CanUpgrade(xeOldAction))
			{
				// CanUpgrade has already confirmed that the attribute exists, so Value is never
				// read from a missing attribute here.
				string id = xeOldAction.Attribute("Identifier").Value;
				if (_components.ContainsKey(id))
				{
					//One down at a time (though the task may have multiple upgrade paths);
					foreach (Component component in _components[id])
					{
						// A null result means this Component's operations failed on the action;
						// the loop moves on to the next Component.
						XElement result = component.Upgrade(xeOldAction);
						if (result != null)
						{
							if (xeActions == null)
							{
								// The wrapper is created lazily, so a null return still means no
								// Component succeeded.
								xeActions = new XElement("Actions", new XAttribute("ClassName", "UEM.ActionBaseCollection.0000"));
							}

							//scan for UemActions and call upgrade on each of them and proivde them back in our collection
							IEnumerable<XElement> siblings = result.Elements("UemAction");
							// These UemAction children are the sibling tasks a CreateTask step
							// added; they carry the created Identifier and properties, but still
							// in the old form.
							foreach (XElement sibling in siblings)
							{
								// Recursion: the sibling's Identifier must itself be a registered
								// key, and its own created siblings are upgraded the same way,
								// down to results with no UemAction children.
								XElement xUp = Upgrade(sibling);
								if (xUp != null)
								{
									// Only the Action elements are taken from the nested result
									// and its Actions wrapper is dropped, so all actions end up
									// flat in one collection.
									xeActions.Add(xUp.Elements("Action"));
								}
								else
								{
									//Cant upgrade an item indicates some missing rules.
									xeActions = null;
									break;
								}
							}
							// A failed sibling abandons the whole upgrade, discarding actions
							// already gathered from earlier Components, so the method returns
							// null.
							if (xeActions == null)
							{
								break;
							}
							// The Component's own Action is added after its siblings, keeping the
							// order in which Component.Upgrade placed them.
							IEnumerable<XElement> actions = result.Elements("Action");
							foreach (XElement action in actions)
							{
								xeActions.Add(action);
							}
						}
					}
				}
			}

			//Either null indicating we couldnt do it, or error - Everything is in the actions
			return xeActions;
		}

		/// <summary>
		/// True only when the action has an Identifier attribute whose exact value is a registered
		/// key; an action without the attribute gives false rather than an exception.
		/// </summary>
		public bool CanUpgrade(XElement xeOldAction)
		{
			XAttribute atId = xeOldAction.Attribute("Identifier");
			return atId != null && _components.ContainsKey(atId.Value);
		}

		/// <summary>
		/// Copies one old property unchanged into a list-typed property and records the separator
		/// character in the property type; the value itself is never split.
		/// </summary>
		private class MapStringList : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapStringList su_map_string_list in su_operations.SuMapStringList)
				{
					operations.Add(new MapStringList(su_map_string_list));
				}
			}

			/// <summary>
			/// Comma unless the rule gives a non-empty Token, and only the first character of the
			/// Token is used, so a Token of ";|" gives ';'.
			/// </summary>
			private char _token = ',';
			private string _oldName;
			private string _newName;

			private MapStringList(GeneratedSchemas.IxralioComponent.SuMapStringList su_map_string_list)
			{
				_oldName = su_map_string_list.PropName;
				_newName = su_map_string_list.EcaName;
				if (su_map_string_list.Token.Length > 0)
				{
					_token = su_map_string_list.Token[0];
				}
			}

			/// <summary>
			/// Fails when the old property is missing or appears more than once, which aborts the
			/// surrounding Operations run.
			/// </summary>
			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string value = GetActionPropertyValue(oldProperties, _oldName);
				if (value != null)
				{
					AddActionListProperty(newProperties, _newName, value, _token);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Creates a placeholder sibling task inside the new properties and fills it from its own
		/// TaskMapProp and TaskSetProp steps. Component.Upgrade later renames it to UemAction, and
		/// TaskUpgrader.Upgrade upgrades it in turn.
		/// </summary>
		private class CreateTask : IUpgrade
		{
			/// <summary>
			/// Identifier given to the created sibling; Upgrade needs a registered Component for
			/// it, or the whole upgrade returns null.
			/// </summary>
			private string _sourceId;
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuCreateTask createTask in su_operations.SuCreateTask)
				{
					operations.Add(new CreateTask(createTask));
				}
			}

			private List<IUpgrade> _operations = new List<IUpgrade>();

			private CreateTask(GeneratedSchemas.IxralioComponent.SuCreateTask createTask)
			{
				_sourceId = createTask.SourceId;
				// All TaskMapProp steps are placed before all TaskSetProp steps, whatever their
				// order in the rule.
				foreach (GeneratedSchemas.IxralioComponent.SuTaskMapProp su_task_map_prop in createTask.SuTaskMapProp)
				{
					_operations.Add(new TaskMapProp(su_task_map_prop));
				}

				foreach (GeneratedSchemas.IxralioComponent.SuTaskSetProp su_task_set_prop in createTask.SuTaskSetProp)
				{
					_operations.Add(new TaskSetProp(su_task_set_prop));
				}
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				//Create a sibling element
				XElement xeProperties = new XElement("ActionProperties", new XAttribute("ClassName", "UEM.ActionPropertyCollection.0000"));
				// The distinctive element name lets Component.Upgrade pick the sibling out from
				// the ordinary ActionProperty elements.
				XElement xeTask = new XElement("__Create.Uem.Sibling.Task__", new XAttribute("Identifier", _sourceId), xeProperties);

				// The sibling's steps get their own state object, which is discarded afterwards,
				// so nothing they set reaches the parent Action's InvertResult.
				ComponentState retState = new ComponentState();
				bool ok = true;
				foreach (IUpgrade operation in _operations)
				{
					// The first failing step, such as a TaskMapProp whose source property is
					// missing, stops the loop and leaves the sibling out.
					if (!operation.Upgrade(oldProperties, xeProperties, retState))
					{
						ok = false;
						break;
					}
				}
				if (ok)
				{
					// The sibling is added only when every step succeeded, so no half-filled
					// sibling is emitted. AddFirst places it before the properties written by
					// earlier steps.
					newProperties.AddFirst(xeTask);
				}
				return ok;
			}
		}

		/// <summary>
		/// Shifts a day-first date property by a whole number of days; DecDate and IncDate create
		/// it with -1 and +1.
		/// </summary>
		private class MapDateOffset : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapDateOffset(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetDatePropertyValue(oldProperties, _oldName, ref dt))
				{
					// AddDays handles month and year rollover, so the last day of a month plus one
					// becomes the first day of the next month.
					AddActionDateProperty(newProperties, _newName, dt.AddDays(_offset));
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Holds no state; it only turns each SuDecDate rule into a MapDateOffset of minus one day.
		/// </summary>
		private class DecDate
		{
			public DecDate()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecDate su_dec_date in su_operations.SuDecDate)
				{
					operations.Add(new MapDateOffset(su_dec_date.PropName, su_dec_date.EcaName, -1));
				}
			}

		}

		/// <summary>
		/// Turns each SuIncDate rule into a MapDateOffset of plus one day.
		/// </summary>
		private class IncDate
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncDate su_inc_date in su_operations.SuIncDate)
				{
					operations.Add(new MapDateOffset(su_inc_date.PropName, su_inc_date.EcaName, 1));
				}
			}

		}


		/// <summary>
		/// Translates an old property value into a select property through an ordered list of
		/// case-insensitive matches. Explicit Convert pairs come first, followed by automatic
		/// matches built from the target enum's labels when those are enabled.
		/// </summary>
		private class MapEnum : IUpgrade
		{
			private Options _options;
			private string _propName;

			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapEnum su_map_enum in su_operations.SuMapEnum)
				{
					operations.Add(new MapEnum(operations, su_map_enum));
				}
			}

			/// <summary>
			/// Convert entries must be loaded before the check below, because an empty option list
			/// is what turns on automatic matching when the rule has no explicit conversions.
			/// </summary>
			public MapEnum(Operations operations, GeneratedSchemas.IxralioComponent.SuMapEnum su_map_enum)
			{
				_propName = su_map_enum.PropName;
				_options = new Options(operations.Model);
				Convert.Load(_options, su_map_enum);
				//Convert opttional branch
				if (su_map_enum.SuConvertAuto_NullIfMissing != null || _options.Count == 0)
				{
					// Auto options are appended after the explicit ones and the first match wins,
					// so an explicit Convert for a label overrides the automatic value.
					ConvertAuto.Load(_options, su_map_enum);
				}
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string code = GetActionPropertyValue(oldProperties, _propName);
				// A missing or duplicated old property gives a null code, which UpgradeIfMatch
				// treats as failure; a value that matches no option fails in the same way.
				return UpgradeIfMatch(code, _options, oldProperties, newProperties, state);
			}

			/// <summary>
			/// Option that matches one enum item by its label and writes that item's value under
			/// the enum field's name.
			/// </summary>
			private class ConvertAuto : IUpgradeIf
			{
				private string _propMatch;
				private string _newName;
				private string _newValue;

				//Generate set of all enum values as potential matches
				static public void Load(Options options, GeneratedSchemas.IxralioComponent.SuMapEnum su_map_enum)
				{
					// Looks for the model's enum field named EcaName and adds one option per item
					// of its enum definition. If no such field exists, nothing is added and every
					// lookup through these options fails.
					using (IEnumerator<GeneratedSchemas.IxralioComponent.Enum> enumEnumerator = options.Model.Field_OfTypeEnum.GetEnumerator())
					{
						while (enumEnumerator.MoveNext())
						{
							GeneratedSchemas.IxralioComponent.Enum enumField = enumEnumerator.Current;
							if (enumField.GetName() == su_map_enum.EcaName)
							{
								// Single throws unless exactly one enum definition has the field's
								// EnumDefName; the exception ends in the TaskUpgrader
								// constructor's catch, which drops the schema.
								GeneratedSchemas.IxralioComponent.EnumDef defs = options.Model.Types_ThrowIfMissing.EnumDef.Single(x => x.Name == enumField.EnumDefName);
								foreach (GeneratedSchemas.IxralioComponent.EnumDefItem def in defs.Item)
								{
									options.Add(new ConvertAuto(def.GetLabel(), su_map_enum.EcaName, def.Item));
								}
								// Only the first field with that name is used.
								break;
							}
						}
					}
				}

				private ConvertAuto(string matchValue, string newName, string newValue)
				{
					_propMatch = matchValue;
					_newName = newName;
					_newValue = newValue;
				}

				bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
				{
					AddActionSelectProperty(newProperties, _newName, _newValue);
					return true;
				}

				bool IUpgradeIf.Match(string value)
				{
					// Compare with ignoreCase set to true, so "HIGH" matches a label "high"; the
					// value written is the item's Item, not the label.
					return string.Compare(_propMatch, value, true) == 0;
				}

			}

			/// <summary>
			/// Explicit option that maps one old PropValue to one EcaValue for the enum field.
			/// </summary>
			private class Convert : IUpgradeIf
			{
				private string _propMatch;
				private string _newName;
				private string _newValue;

				static public void Load(Options options, GeneratedSchemas.IxralioComponent.SuMapEnum su_map_enum)
				{
					foreach (GeneratedSchemas.IxralioComponent.SuConvert su_convert in su_map_enum.SuConvert)
					{
						options.Add(new Convert(su_convert.PropValue, su_map_enum.EcaName, su_convert.EcaValue));
					}
				}

				private Convert(string matchValue, string newName, string newValue)
				{
					_propMatch = matchValue;
					_newName = newName;
					_newValue = newValue;
				}

				bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
				{
					AddActionSelectProperty(newProperties, _newName, _newValue);
					return true;
				}

				bool IUpgradeIf.Match(string value)
				{
					return string.Compare(_propMatch, value, true) == 0;
				}
			}

		}

		/// <summary>
		/// Reformats a day-first dd/MM/yyyy value as yyyy-MM-dd; any other layout, including one
		/// with a trailing time, fails the step.
		/// </summary>
		private class MapDate : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapDate su_map_date in su_operations.SuMapDate)
				{
					operations.Add(new MapDate(su_map_date));
				}
			}

			private string _oldName;
			private string _newName;
			private MapDate(GeneratedSchemas.IxralioComponent.SuMapDate su_map_date)
			{
				_oldName = su_map_date.PropName;
				_newName = su_map_date.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetDatePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionDateProperty(newProperties, _newName, dt);
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Accepts a time alone, or a time and a date in either order, and writes a full date-time.
		/// For a time alone, the parsed date is the current day, which DateTime parsing fills in
		/// when the format has no date part.
		/// </summary>
		private class MapDateTime : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapDateTime su_map_date_time in su_operations.SuMapDateTime)
				{
					operations.Add(new MapDateTime(su_map_date_time));
				}
			}

			private string _oldName;
			private string _newName;
			private MapDateTime(GeneratedSchemas.IxralioComponent.SuMapDateTime su_map_date_time)
			{
				_oldName = su_map_date_time.PropName;
				_newName = su_map_date_time.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionDateTimeProperty(newProperties, _newName, dt);
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Like MapDateTime but converts to UTC before formatting; the parsed value has an
		/// unspecified kind, so ToUniversalTime treats it as local time and shifts it by the
		/// machine's offset.
		/// </summary>
		private class MapUniversalDateTime : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapUniversalDateTime su_map_date_time in su_operations.SuMapUniversalDateTime)
				{
					operations.Add(new MapUniversalDateTime(su_map_date_time));
				}
			}

			private string _oldName;
			private string _newName;
			private MapUniversalDateTime(GeneratedSchemas.IxralioComponent.SuMapUniversalDateTime su_map_date_time)
			{
				_oldName = su_map_date_time.PropName;
				_newName = su_map_date_time.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionUniversalDateTimeProperty(newProperties, _newName, dt);
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// The offset is in seconds and is applied before the UTC conversion; DecUniversalDateTime
		/// and IncUniversalDateTime use -1 and +1.
		/// </summary>
		private class MapUniversalDateTimeOffset : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapUniversalDateTimeOffset(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionUniversalDateTimeProperty(newProperties, _newName, dt.AddSeconds(_offset));
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Turns each SuDecUniversalDateTime rule into a one-second backward shift.
		/// </summary>
		private class DecUniversalDateTime
		{
			public DecUniversalDateTime()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecUniversalDateTime su_dec_date_time in su_operations.SuDecUniversalDateTime)
				{
					operations.Add(new MapUniversalDateTimeOffset(su_dec_date_time.PropName, su_dec_date_time.EcaName, -1));
				}
			}

		}

		private class IncUniversalDateTime
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncUniversalDateTime su_inc_date_time in su_operations.SuIncUniversalDateTime)
				{
					operations.Add(new MapUniversalDateTimeOffset(su_inc_date_time.PropName, su_inc_date_time.EcaName, 1));
				}
			}
		}



		/// <summary>
		/// Replace changes every occurrence with an ordinal, case-sensitive match, so with OldValue
		/// "a" and NewValue "b" the value "banana" becomes "bbnbnb". The result is written as a
		/// string property.
		/// </summary>
		private class MapStringReplace : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapStringReplace su_map_string_replace in su_operations.SuMapStringReplace)
				{
					operations.Add(new MapStringReplace(su_map_string_replace));
				}
			}

			private string _oldName;
			private string _newName;
			private string _replaceOld;
			private string _replaceNew;
			private MapStringReplace(GeneratedSchemas.IxralioComponent.SuMapStringReplace su_map_string_replace)
			{
				_oldName = su_map_string_replace.PropName;
				_newName = su_map_string_replace.EcaName;
				_replaceOld = su_map_string_replace.OldValue;
				_replaceNew = su_map_string_replace.NewValue;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string value = GetActionPropertyValue(oldProperties, _oldName);
				if (value != null)
				{
					AddActionTextProperty(newProperties, _newName, value.Replace(_replaceOld, _replaceNew));
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Keeps only the clock part: GetTimePropertyValue also accepts a value with a date, but
		/// the date is dropped on output as HH:mm:ss.
		/// </summary>
		private class MapTime : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapTime su_map_time in su_operations.SuMapTime)
				{
					operations.Add(new MapTime(su_map_time));
				}
			}

			private string _oldName;
			private string _newName;
			private MapTime(GeneratedSchemas.IxralioComponent.SuMapTime su_map_time)
			{
				_oldName = su_map_time.PropName;
				_newName = su_map_time.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionTimeProperty(newProperties, _newName, dt);
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Parses with the current culture's general rules instead of fixed layouts, so the
		/// accepted text depends on the machine's culture settings.
		/// </summary>
		private class MapTimeLocale : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapTimeLocale su_map_time in su_operations.SuMapTimeLocale)
				{
					operations.Add(new MapTimeLocale(su_map_time));
				}
			}

			private string _oldName;
			private string _newName;
			private MapTimeLocale(GeneratedSchemas.IxralioComponent.SuMapTimeLocale su_map_time)
			{
				_oldName = su_map_time.PropName;
				_newName = su_map_time.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetCurrentLocaleTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionTimeProperty(newProperties, _newName, dt);
					converted = true;
				}
				return converted;
			}
		}

		/// <summary>
		/// Adds seconds and writes only the time, so "23:59:59" with IncTime's +1 becomes
		/// "00:00:00" and the change of day is lost.
		/// </summary>
		private class MapTimeOffset : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapTimeOffset(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionTimeProperty(newProperties, _newName, dt.AddSeconds(_offset));
					converted = true;
				}
				return converted;
			}
		}

		private class DecTime
		{
			public DecTime()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecTime su_dec_date_time in su_operations.SuDecTime)
				{
					operations.Add(new MapTimeOffset(su_dec_date_time.PropName, su_dec_date_time.EcaName, -1));
				}
			}

		}

		private class IncTime
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncTime su_inc_date_time in su_operations.SuIncTime)
				{
					operations.Add(new MapTimeOffset(su_inc_date_time.PropName, su_inc_date_time.EcaName, 1));
				}
			}
		}


		/// <summary>
		/// Same seconds offset as MapTimeOffset but with culture-dependent parsing; DecTimeLocale
		/// and IncTimeLocale create it with -1 and +1.
		/// </summary>
		private class MapTimeOffsetLocale : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapTimeOffsetLocale(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetCurrentLocaleTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionTimeProperty(newProperties, _newName, dt.AddSeconds(_offset));
					converted = true;
				}
				return converted;
			}
		}

		private class DecTimeLocale
		{
			public DecTimeLocale()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecTimeLocale su_dec_time in su_operations.SuDecTimeLocale)
				{
					operations.Add(new MapTimeOffsetLocale(su_dec_time.PropName, su_dec_time.EcaName, -1));
				}
			}

		}

		private class IncTimeLocale
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncTimeLocale su_inc_time in su_operations.SuIncTimeLocale)
				{
					operations.Add(new MapTimeOffsetLocale(su_inc_time.PropName, su_inc_time.EcaName, 1));
				}
			}
		}

		/// <summary>
		/// Ordered option list in which order decides precedence, because UpgradeIfMatch stops at
		/// the first match. The model lets options build themselves from enum definitions.
		/// </summary>
		private class Options : List<IUpgradeIf>
		{
			public GeneratedSchemas.IxralioComponent.Model Model
			{
				get;
			}
			public Options(GeneratedSchemas.IxralioComponent.Model model)
			{
				Model = model;
			}
		}

		/// <summary>
		/// At most one is loaded per operations list. It writes no property and always succeeds,
		/// and only flags the shared state so Component.Upgrade flips the action's InvertResult.
		/// </summary>
		private class InvertResult : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				GeneratedSchemas.IxralioComponent.SuInvertResult su_invert_result = su_operations.SuInvertResult_NullIfMissing;
				if (su_invert_result != null)
				{
					operations.Add(new InvertResult(su_invert_result));
				}
			}

			public InvertResult(GeneratedSchemas.IxralioComponent.SuInvertResult su_invert_result)
			{
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				state.InvertResult = true;
				return true;
			}
		}

		/// <summary>
		/// Shared setup for Switch and SwitchCsv: the old property to read, plus an ordered list of
		/// Case options followed by an optional Default.
		/// </summary>
		private class SwitchBase
		{
			protected string sourceName
			{
				get;
			}
			protected Options CaseLabels
			{
				get;
			}

			protected SwitchBase(Operations operations, GeneratedSchemas.IxralioComponent.SuSwitchBase su_switch)
			{
				sourceName = su_switch.PropName;
				CaseLabels = new Options(operations.Model);

				Case.Load(CaseLabels, su_switch);

				// Default is loaded after every Case, so its always-true Match is reached only
				// when no Case matched.
				Default.Load(CaseLabels, su_switch);
			}

			/// <summary>
			/// Option holding its own nested Operations. When the value matches, those operations
			/// run against the same old, new and state objects, so a case can also invert the
			/// result.
			/// </summary>
			private class Case : IUpgradeIf
			{
				private Operations _operations;
				private string caseMatch;

				static public void Load(Options options, GeneratedSchemas.IxralioComponent.SuSwitchBase su_switch_base)
				{
					foreach (GeneratedSchemas.IxralioComponent.SuCase su_case in su_switch_base.SuCase)
					{
						options.Add(new Case(options.Model, su_case));
					}
				}

				private Case(GeneratedSchemas.IxralioComponent.Model model, GeneratedSchemas.IxralioComponent.SuCase su_case)
				{
					caseMatch = su_case.PropName;
					_operations = new Operations(model);
					// Nested loading uses the same Load as the top level, so a case may contain
					// further switches, enum maps or created tasks.
					_operations.Load(su_case);
				}

				bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
				{
					return _operations.Upgrade(oldProperties, newProperties, state);
				}

				bool IUpgradeIf.Match(string value)
				{
					// Case-insensitive match against the case's PropName.
					return string.Compare(caseMatch, value, true) == 0;
				}
			}

			/// <summary>
			/// Catch-all option. It is never consulted for a missing or duplicated property,
			/// because UpgradeIfMatch returns false on a null value before it looks at any options.
			/// </summary>
			private class Default : IUpgradeIf
			{
				private Operations _operations;

				static public void Load(Options options, GeneratedSchemas.IxralioComponent.SuSwitchBase su_switch_base)
				{
					GeneratedSchemas.IxralioComponent.SuDefault su_default = su_switch_base.SuDefault_NullIfMissing;
					if (su_default != null)
					{
						options.Add(new Default(options.Model, su_default));
					}
				}

				private Default(GeneratedSchemas.IxralioComponent.Model model, GeneratedSchemas.IxralioComponent.SuDefault su_default)
				{
					_operations = new Operations(model);
					_operations.Load(su_default);
				}

				bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
				{
					return _operations.Upgrade(oldProperties, newProperties, state);
				}

				bool IUpgradeIf.Match(string value)
				{
					//Catch all for no matches - do this last
					return true;
				}
			}
		}

		/// <summary>
		/// Mutable flags gathered while one action's operations run; a new instance is made for
		/// each Component.Upgrade call and for each created sibling.
		/// </summary>
		private class ComponentState
		{
			public ComponentState()
			{
			}

			public bool InvertResult
			{
				get;
				set;
			}
		}

		/// <summary>
		/// One upgrade rule for one target task. It rewrites an action of the source class into an
		/// action named after the task, with properties built by its operations and ordered by the
		/// task's model fields.
		/// </summary>
		private class Component
		{
			private Operations _operations;
			private string sourceId;
			private string targetId;

			// ActionBaseCollection.0000
			//    Action
			//      ActionProperties
			//        ActionProperty1 - Each in order of field ordinal in option - even though additional in old more may be out of order
			//        ActionProperty2 - Find with LINQ -- actionProperty.Attribute["Name"]==arg_name;
			//      StatusBlockCollection
			//        UemAction (Can contain Action or UemAction)
			//
			//UemAction is required recursion


			List<string> orderedPropertyNames;

			/// <summary>
			/// With no model, orderedPropertyNames stays empty, and OrderByProperty then keeps no
			/// ActionProperty at all in the result.
			/// </summary>
			public Component(GeneratedSchemas.IxralioComponent.Task task, GeneratedSchemas.IxralioComponent.SchemaUpgrade upgrade)
			{
				GeneratedSchemas.IxralioComponent.SchemaUpgrade su = upgrade;
				// Task name in old schema that wants conversion
				sourceId = su.PropClass;
				// Task name in the new eca defining the conversion
				// new namespace
				targetId = task.Name;

				// The task's model is passed on so that enum options can look up enum definitions.
				_operations = new Operations(task.Model_NullIfMissing);
				_operations.Load(su);


				orderedPropertyNames = new List<string>();
				GeneratedSchemas.IxralioComponent.Model model = task.Model_NullIfMissing;
				if (model != null)
				{
					foreach (GeneratedSchemas.IxralioComponent.Field field in model.Field)
					{
						//Identify the sourced field name and the mapped field name
						orderedPropertyNames.Add(field.GetName());
					}
				}
			}

			/// <summary>
			/// Returns an Actions element with any created sibling tasks first, as UemAction
			/// elements, followed by the rebuilt Action; returns null when any operation fails.
			/// </summary>
			public XElement Upgrade(XElement xeOldAction)
			{
				//Write it as a run time action
				Console.WriteLine("  Attempting to upgrade {0} to {1}", sourceId, targetId);

				XElement xePropertiesOld = xeOldAction.Element("ActionProperties");
				XElement xePropertiesNew = new XElement("ActionProperties", new XAttribute("ClassName", "UEM.ActionPropertyCollection.0000"));
				//The wrapper element we return
				XElement xeReturnNew = null;
				//Upgradeable state data
				ComponentState state = new ComponentState();
				if (_operations.Upgrade(xePropertiesOld, xePropertiesNew, state))
				{
					//Now we convert the old into the collection of new
					IEnumerable<XAttribute> not_ActionProperties = xeOldAction.Attributes().Where(a => { return a.Name.ToString() != "Identifier"; });
					// Both queries are lazy and are read only when ToList and the Action
					// constructor below enumerate them. Every attribute except Identifier, and
					// every child element except ActionProperties, is carried over.
					IEnumerable<XElement> elements_not_ActionProperties = xeOldAction.Elements().Where(e => { return e.Name.ToString() != "ActionProperties"; });
					IEnumerable<XElement> schemaUpgradeChildren = xePropertiesNew.Elements("__Create.Uem.Sibling.Task__");

					// The list is taken before renaming because the query selects by the
					// placeholder name and would not see the renamed elements.
					List<XElement> schemaUpgradeChildrenList = new List<XElement>(schemaUpgradeChildren);
					foreach (XElement xeChild in schemaUpgradeChildrenList)
					{
						// The new name lets TaskUpgrader.Upgrade find these elements as UemAction
						// children and upgrade them recursively.
						xeChild.Name = "UemAction";
					}
					schemaUpgradeChildren.Remove();
					xeReturnNew = new XElement("Actions", new XAttribute("ClassName", "UEM.ActionBaseCollection.0000"));
					if (schemaUpgradeChildrenList.Count() > 0)
					{
						xeReturnNew.Add(schemaUpgradeChildrenList);
					}

					List<XAttribute> att = not_ActionProperties.ToList();
					// An InvertResult the old action already carries is kept, and flipped when
					// the upgrade inverts the result.
					bool oldInvertResult = (string)xeOldAction.Attribute("InvertResult") == "true";
					// Removed because the Action receives a freshly computed InvertResult below,
					// and adding a second attribute with the same name to an element throws.
					att.RemoveAll(x => x.Name == "InvertResult");
					// A ClassName copied from the old action is kept; the default action class is
					// added only when none is present.
					if (!att.Any(x => { return x.Name == "ClassName"; }))
						att.Add(new XAttribute("ClassName", "UEM.Action.0000"));
					// InvertResult is the exclusive or of the old flag and the state. Old "true"
					// with an InvertResult step gives false, and a missing old flag with the step
					// gives true. Only the exact lowercase text "true" counts as set.
					xeReturnNew.Add(new XElement("Action",
						att,
						new XAttribute("Identifier", targetId),
						new XAttribute("InvertResult", state.InvertResult != oldInvertResult),
						OrderByProperty(xePropertiesNew),
						elements_not_ActionProperties
					));
				}
				return xeReturnNew;
			}

			/// <summary>
			/// Builds a new collection with the same attributes, taking ActionProperty elements in
			/// model field order. Properties whose Name is not a model field are dropped, a name
			/// written twice keeps both copies side by side, and non-ActionProperty children such
			/// as created siblings are not carried over.
			/// </summary>
			private XElement OrderByProperty(XElement xeProps)
			{
				XElement ret = new XElement("ActionProperties", xeProps.Attributes());
				foreach (string propName in orderedPropertyNames)
				{
					IEnumerable<XElement> elements = xeProps.Elements("ActionProperty").Where(e => (string)e.Attribute("Name") == propName);
					ret.Add(elements);
				}

				return ret;
			}
		}

		/// <summary>
		/// Tries options in list order and runs only the first that matches. A null value, no
		/// match, or a failing matched option all return false, with no fallback to later options.
		/// </summary>
		static bool UpgradeIfMatch(string matchValue, List<IUpgradeIf> options, XElement oldProperties, XElement newProperties, ComponentState state)
		{
			bool converted = false;
			if (matchValue != null)
			{
				foreach (IUpgradeIf ifStatement in options)
				{
					if (ifStatement.Match(matchValue))
					{
						converted = ifStatement.Upgrade(oldProperties, newProperties, state);
						break;
					}
				}
			}
			return converted;
		}

		/// <summary>
		/// Returns a value only when exactly one ActionProperty has this Name, compared
		/// case-sensitively. No match or several matches give null, as does a single match that has
		/// no Value attribute.
		/// </summary>
		static string GetActionPropertyValue(XElement xe, String propName)
		{
			IEnumerable<string> values = from e in xe.Elements("ActionProperty")
										 where (string)e.Attribute("Name") == propName
										 select (string)e.Attribute("Value");
			if (values.Count() != 1)
				return null;
			return values.First<string>();
		}
		/// <summary>
		/// Parses with int.Parse under the current culture. On a format or range failure, retValue
		/// keeps its prior value and false is returned, so "12" gives 12 but "12.5" or
		/// "99999999999" gives false.
		/// </summary>
		static bool GetActionPropertyValue(XElement xe, string propName, ref int retValue)
		{
			bool success = false;
			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				try
				{
					int i = int.Parse(val);
					retValue = i;
					success = true;
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return success;
		}
		static bool GetActionPropertyValue(XElement xe, string propName, ref long retValue)
		{
			bool success = false;
			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				try
				{
					int i = int.Parse(val);
					retValue = i;
					success = true;
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return success;
		}

		/// <summary>
		/// Accepts only the exact dd/MM/yyyy layout under the invariant culture, so a single-digit
		/// day without a leading zero fails.
		/// </summary>
		static bool GetDatePropertyValue(XElement xe, string propName, ref DateTime retValue)
		{
			bool success = false;

			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				try
				{
					DateTime dt = DateTime.ParseExact(val, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
					retValue = dt;
					success = true;
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return success;
		}

		static bool GetDateTimePropertyValue(XElement xe, string propName, ref DateTime retValue)
		{
			bool success = false;

			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				try
				{
					DateTime dt = DateTime.ParseExact(val, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
					retValue = dt;
					success = true;
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return success;
		}
		/// <summary>
		/// Tries three layouts in order: a time alone under the current culture (null provider),
		/// then time before date, then date before time, both invariant. The first layout that
		/// parses wins, and a time alone gets the current date.
		/// </summary>
		static bool GetTimePropertyValue(XElement xe, string propName, ref DateTime retValue)
		{
			bool success = false;

			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				try
				{
					DateTime dt;
					if (DateTime.TryParseExact(val, "HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out dt) ||
						DateTime.TryParseExact(val, "HH:mm:ss dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt) ||
						DateTime.TryParseExact(val, "dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
					{
						retValue = dt;
						success = true;
					}
				}
				catch (FormatException)
				{
				}
				catch (OverflowException)
				{
				}
			}
			return success;
		}
		/// <summary>
		/// Accepts anything DateTime.TryParse understands under the current culture, with no fixed
		/// layout, and never throws on bad text.
		/// </summary>
		static bool GetCurrentLocaleTimePropertyValue(XElement xe, string propName, ref DateTime retValue)
		{
			bool success = false;

			string val = GetActionPropertyValue(xe, propName);
			if (val != null)
			{
				DateTime dt;
				if (DateTime.TryParse(val, out dt))
				{
					retValue = dt;
					success = true;
				}
			}

			return success;
		}

		/// <summary>
		/// Every Add helper appends one ActionProperty with the same fixed ClassName; they differ
		/// only in PropertyType and in how Value is formatted. Here LINQ to XML writes the bool as
		/// lowercase true or false.
		/// </summary>
		static private void AddActionBoolProperty(XElement xe, string propName, bool value)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "bool"),
				new XAttribute("Value", value)));
		}
		/// <summary>
		/// Written as yyyy-MM-dd, so any time of day is dropped.
		/// </summary>
		static private void AddActionDateProperty(XElement xe, string propName, DateTime dateTime)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "date_property"),
				new XAttribute("Value", dateTime.ToString("yyyy-MM-dd"))));
		}
		/// <summary>
		/// Sortable layout with a literal T separator and no time zone suffix.
		/// </summary>
		static private void AddActionDateTimeProperty(XElement xe, string propName, DateTime dateTime)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "date_time_property"),
				new XAttribute("Value", dateTime.ToString("yyyy-MM-ddTHH:mm:ss"))));
		}
		/// <summary>
		/// Same layout as AddActionDateTimeProperty but applied after ToUniversalTime, which treats
		/// an unspecified kind as local time.
		/// </summary>
		static private void AddActionUniversalDateTimeProperty(XElement xe, string propName, DateTime dateTime)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "date_time_property"),
				new XAttribute("Value", dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"))));
		}

		static private void AddActionIntProperty(XElement xe, string propName, int value)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "int"),
				new XAttribute("Value", value)));
		}
		static private void AddActionSelectProperty(XElement xe, string propName, string value)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "select_property"),
				new XAttribute("Value", value)));
		}
		static private void AddActionTextProperty(XElement xe, string propName, string value)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "string"),
				new XAttribute("Value", value)));
		}
		/// <summary>
		/// The delimiter is appended to the type name, so a comma gives list_property, with a
		/// trailing comma, while the value keeps its separators exactly as given.
		/// </summary>
		static private void AddActionListProperty(XElement xe, string propName, string value, char delim)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "list_property" + delim),
				new XAttribute("Value", value)));
		}
		/// <summary>
		/// Only hours, minutes and seconds in 24-hour form are written; the date part is lost.
		/// </summary>
		static private void AddActionTimeProperty(XElement xe, string propName, DateTime dateTime)
		{
			xe.Add(new XElement("ActionProperty",
				new XAttribute("ClassName", "UEM.ActionProperty.0000"),
				new XAttribute("Name", propName),
				new XAttribute("PropertyType", "time_property"),
				new XAttribute("Value", dateTime.ToString("HH:mm:ss"))));
		}

		/// <summary>
		/// Contract for one rule step: read from oldProperties, append to newProperties, optionally
		/// set flags on state, and return false to abort the whole operations list.
		/// </summary>
		interface IUpgrade
		{
			bool Upgrade(XElement oldProperties, XElement newProperties, ComponentState state);
		}

		/// <summary>
		/// A step that applies only when Match accepts the tested value; UpgradeIfMatch checks
		/// Match before calling Upgrade.
		/// </summary>
		interface IUpgradeIf : IUpgrade
		{
			bool Match(string value);
		}

		private class MapBool : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapBool su_map_bool in su_operations.SuMapBool)
				{
					operations.Add(new MapBool(su_map_bool));
				}
			}

			private string _oldName;
			private string _newName;
			private MapBool(GeneratedSchemas.IxralioComponent.SuMapBool su_map_bool)
			{
				_oldName = su_map_bool.PropName;
				_newName = su_map_bool.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string value = GetActionPropertyValue(oldProperties, _oldName);
				bool boolValue = true;
				// Case-insensitive, so "TRUE" and "false" convert, but "1", "yes" or a missing
				// property fail the step; a null value compares unequal to both words.
				bool converted = string.Compare("True", value, true) == 0;
				if (!converted)
				{
					converted = string.Compare("False", value, true) == 0;
					if (converted)
					{
						boolValue = false;
					}
				}
				if (converted)
				{
					AddActionBoolProperty(newProperties, _newName, boolValue);
				}
				return converted;
			}
		}


		/// <summary>
		/// Copies an integer property and fails the step on non-numeric or out-of-range text.
		/// </summary>
		private class MapInt : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapInt su_map_int in su_operations.SuMapInt)
				{
					operations.Add(new MapInt(su_map_int));
				}
			}

			private string _oldName;
			private string _newName;
			private MapInt(GeneratedSchemas.IxralioComponent.SuMapInt su_map_int)
			{
				_oldName = su_map_int.PropName;
				_newName = su_map_int.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				int anInt = 0;
				bool converted = GetActionPropertyValue(oldProperties, _oldName, ref anInt);
				if (converted)
				{
					AddActionIntProperty(newProperties, _newName, anInt);
				}
				return converted;
			}
		}

		/// <summary>
		/// Adds a fixed offset to an integer value; DecInt and IncInt use -1 and +1, so "41" with
		/// IncInt becomes 42.
		/// </summary>
		private class MapIntOffset : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapIntOffset(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				int anInt = 0;
				bool converted = GetActionPropertyValue(oldProperties, _oldName, ref anInt);
				if (converted)
				{
					AddActionIntProperty(newProperties, _newName, anInt + _offset);
				}
				return converted;
			}
		}

		private class DecInt
		{
			public DecInt()
			{
			}

			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecInt su_dec_int in su_operations.SuDecInt)
				{
					operations.Add(new MapIntOffset(su_dec_int.PropName, su_dec_int.EcaName, -1));
				}
			}

		}

		private class IncInt
		{
			public IncInt()
			{
			}

			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncInt su_inc_int in su_operations.SuIncInt)
				{
					operations.Add(new MapIntOffset(su_inc_int.PropName, su_inc_int.EcaName, 1));
				}
			}

		}

		/// <summary>
		/// Copies the text unchanged under the new name as a string property.
		/// </summary>
		private class MapString : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuMapString su_map_string in su_operations.SuMapString)
				{
					operations.Add(new MapString(su_map_string));
				}
			}

			private string _oldName;
			private string _newName;
			private MapString(GeneratedSchemas.IxralioComponent.SuMapString su_map_string)
			{
				_oldName = su_map_string.PropName;
				_newName = su_map_string.EcaName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string value = GetActionPropertyValue(oldProperties, _oldName);
				if (value != null)
				{
					AddActionTextProperty(newProperties, _newName, value);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Ordered list of steps for one rule, holding the task model for enum lookups. Steps run
		/// in the order Load adds them, which groups them by kind rather than following their order
		/// in the rule.
		/// </summary>
		private class Operations : List<IUpgrade>
		{
			public GeneratedSchemas.IxralioComponent.Model Model
			{
				get;
			}
			public Operations(GeneratedSchemas.IxralioComponent.Model model)
			{
				Model = model;
			}
			public void Load(GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				// Clear makes a repeated Load replace the existing steps instead of appending to
				// them.
				Clear();
				//All string loaders
				Switch.Load(this, su_operations);
				SwitchCsv.Load(this, su_operations);

				MapBool.Load(this, su_operations);
				//end of dates group
				DecDate.Load(this, su_operations);
				IncDate.Load(this, su_operations);
				MapDate.Load(this, su_operations);
				//end of date/times
				DecDateTime.Load(this, su_operations);
				IncDateTime.Load(this, su_operations);
				MapDateTime.Load(this, su_operations);
				//end of date/universaltimes
				DecUniversalDateTime.Load(this, su_operations);
				IncUniversalDateTime.Load(this, su_operations);
				MapUniversalDateTime.Load(this, su_operations);

				MapEnum.Load(this, su_operations);
				//end of ints 
				DecInt.Load(this, su_operations);
				IncInt.Load(this, su_operations);
				MapInt.Load(this, su_operations);

				MapString.Load(this, su_operations);
				MapStringReplace.Load(this, su_operations);
				MapStringList.Load(this, su_operations);

				//end of times
				DecTime.Load(this, su_operations);
				IncTime.Load(this, su_operations);
				MapTime.Load(this, su_operations);

				//END of locale times
				DecTimeLocale.Load(this, su_operations);
				IncTimeLocale.Load(this, su_operations);
				MapTimeLocale.Load(this, su_operations);

				InvertResult.Load(this, su_operations);
				SetBool.Load(this, su_operations);
				SetEnum.Load(this, su_operations);
				SetString.Load(this, su_operations);
				// CreateTask steps are loaded last, so a sibling is created only after every
				// mapping for the main action has succeeded.
				CreateTask.Load(this, su_operations);
			}

			/// <summary>
			/// Stops at the first failing step. Properties already appended stay in newProperties,
			/// but Component.Upgrade discards the whole collection when this returns false.
			/// </summary>
			public bool Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool ret = true;
				foreach (IUpgrade operation in this)
				{
					if (!operation.Upgrade(oldProperties, newProperties, state))
					{
						ret = false;
						break;
					}
				}
				return ret;
			}
		}

		/// <summary>
		/// Writes a constant regardless of the old properties and always succeeds; SetEnum and
		/// SetString do the same for select and string properties.
		/// </summary>
		private class SetBool : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuSetBool su_set_bool in su_operations.SuSetBool)
				{
					operations.Add(new SetBool(su_set_bool));
				}
			}

			private string _ecaName;
			private bool _ecaValue;
			private SetBool(GeneratedSchemas.IxralioComponent.SuSetBool su_set_bool)
			{
				_ecaName = su_set_bool.EcaName;
				_ecaValue = su_set_bool.Value;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				AddActionBoolProperty(newProperties, _ecaName, _ecaValue);
				return true;
			}
		}

		private class SetEnum : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuSetEnum su_set_enum in su_operations.SuSetEnum)
				{
					operations.Add(new SetEnum(su_set_enum));
				}
			}

			private string _ecaName;
			private string _ecaValue;
			private SetEnum(GeneratedSchemas.IxralioComponent.SuSetEnum su_set_enum)
			{
				_ecaName = su_set_enum.EcaName;
				_ecaValue = su_set_enum.Value;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				AddActionSelectProperty(newProperties, _ecaName, _ecaValue);
				return true;
			}
		}


		private class SetString : IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuSetString su_set_string in su_operations.SuSetString)
				{
					operations.Add(new SetString(su_set_string));
				}
			}

			private string _ecaName;
			private string _ecaValue;
			private SetString(GeneratedSchemas.IxralioComponent.SuSetString su_set_string)
			{
				_ecaName = su_set_string.EcaName;
				_ecaValue = su_set_string.Value;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				AddActionTextProperty(newProperties, _ecaName, _ecaValue);
				return true;
			}
		}

		/// <summary>
		/// Reads one old property and runs the first matching Case, or the Default, for its value.
		/// </summary>
		private class Switch : SwitchBase, IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuSwitch su_switch in su_operations.SuSwitch)
				{
					operations.Add(new Switch(operations, su_switch));
				}
			}

			protected Switch(Operations operations, GeneratedSchemas.IxralioComponent.SuSwitch su_switch) : base(operations, su_switch)
			{
			}
			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				//When we are <Switch> the old props are just the string we switch on
				string value = GetActionPropertyValue(oldProperties, sourceName);
				return UpgradeIfMatch(value, CaseLabels, oldProperties, newProperties, state);

			}
		}

		/// <summary>
		/// Splits the property on commas, trims each part, and stops at the first part whose
		/// matched option succeeds; with "a, b" it tries "a" and then "b". UpgradeIfMatch returns
		/// false both for no match and for a failing case, so either outcome moves on to the next
		/// part.
		/// </summary>
		private class SwitchCsv : SwitchBase, IUpgrade
		{
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuSwitchCsv su_switch in su_operations.SuSwitchCsv)
				{
					operations.Add(new SwitchCsv(operations, su_switch));
				}
			}

			protected SwitchCsv(Operations operations, GeneratedSchemas.IxralioComponent.SuSwitchCsv su_switch) : base(operations, su_switch)
			{
			}
			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				//The comma seperated props we are switching on are in the prop list
				string values = GetActionPropertyValue(oldProperties, sourceName);
				bool upgraded = false;

				if (values != null)
				{
					string[] parts = values.Split(',');
					foreach (string part in parts)
					{
						if (UpgradeIfMatch(part.Trim(), CaseLabels, oldProperties, newProperties, state))
						{
							upgraded = true;
							break;
						}
					}
				}
				return upgraded;
			}
		}

		/// <summary>
		/// Copies a property into a created sibling task as a string; when the rule gives no
		/// Target, the source name is kept.
		/// </summary>
		private class TaskMapProp : IUpgrade
		{
			static public void Load(List<IUpgrade> operations, GeneratedSchemas.IxralioComponent.SuTaskMapProp su_task_map_prop)
			{
				operations.Add(new TaskMapProp(su_task_map_prop));
			}

			private string _oldName;
			private string _newName;
			public TaskMapProp(GeneratedSchemas.IxralioComponent.SuTaskMapProp su_task_map_prop)
			{
				_oldName = su_task_map_prop.Source;
				_newName = su_task_map_prop.Target_HasValue ? su_task_map_prop.Target : _oldName;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				string value = GetActionPropertyValue(oldProperties, _oldName);
				if (value != null)
				{
					AddActionTextProperty(newProperties, _newName, value);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Writes a constant string property into a created sibling and always succeeds.
		/// </summary>
		private class TaskSetProp : IUpgrade
		{
			static public void Load(List<IUpgrade> operations, GeneratedSchemas.IxralioComponent.SuTaskSetProp su_task_set_prop)
			{
				operations.Add(new TaskSetProp(su_task_set_prop));
			}

			private string _name;
			private string _value;
			public TaskSetProp(GeneratedSchemas.IxralioComponent.SuTaskSetProp su_task_set_prop)
			{
				_name = su_task_set_prop.Name;
				_value = su_task_set_prop.Value;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				AddActionTextProperty(newProperties, _name, _value);
				return true;
			}
		}

		/// <summary>
		/// Shifts a parsed time or date-time by seconds and writes a full date-time, so a change of
		/// day is kept, unlike MapTimeOffset; DecDateTime and IncDateTime create it with -1 and +1.
		/// </summary>
		private class MapDateTimeOffset : IUpgrade
		{
			private string _oldName;
			private string _newName;
			private int _offset;

			public MapDateTimeOffset(string propName, string ecaName, int offset)
			{
				_oldName = propName;
				_newName = ecaName;
				_offset = offset;
			}

			bool IUpgrade.Upgrade(XElement oldProperties, XElement newProperties, ComponentState state)
			{
				bool converted = false;

				DateTime dt = new DateTime();
				if (GetTimePropertyValue(oldProperties, _oldName, ref dt))
				{
					AddActionDateTimeProperty(newProperties, _newName, dt.AddSeconds(_offset));
					converted = true;
				}
				return converted;
			}
		}

		private class DecDateTime
		{
			public DecDateTime()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuDecDateTime su_dec_date_time in su_operations.SuDecDateTime)
				{
					operations.Add(new MapDateTimeOffset(su_dec_date_time.PropName, su_dec_date_time.EcaName, -1));
				}
			}

		}

		private class IncDateTime
		{
			public IncDateTime()
			{
			}
			static public void Load(Operations operations, GeneratedSchemas.IxralioComponent.SuOperations su_operations)
			{
				foreach (GeneratedSchemas.IxralioComponent.SuIncDateTime su_inc_date_time in su_operations.SuIncDateTime)
				{
					operations.Add(new MapDateTimeOffset(su_inc_date_time.PropName, su_inc_date_time.EcaName, 1));
				}
			}

		}
	}
}
