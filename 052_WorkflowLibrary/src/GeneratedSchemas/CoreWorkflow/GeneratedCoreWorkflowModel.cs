/*
 * Typed wrappers over a CompositeInstance for four schema classes: a condition carrying a variable
 * name, and three value holders for an int, a string and a bool. Each class has two Make
 * factories: one wraps an existing instance, and the other builds a new, unfilled instance on the
 * same Field as another workflow object, bound to the class found by snake_case name in that
 * object's Schema. Properties read and write named slots through the instance, and the _HasValue
 * properties report whether the slot exists at all. Clone and Assign work on the underlying
 * instance, so wrappers stay thin views over shared parse data.
 */
using System.Text;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.CoreWorkflow {
   /// <summary>
   /// Wrapper for the "variable_exists" schema class; as a Condition it also takes part in
   /// condition and task visitor dispatch.
   /// </summary>
   public class VariableExists : Condition {
      public static VariableExists Make(CompositeInstance instance) {
         return new VariableExists(instance);
      }
      
      /// <summary>
      /// The new instance shares obj's Field but not obj's contents, and "variable_exists" must be
      /// present in obj.Schema.Classes for the lookup to succeed.
      /// </summary>
      public static VariableExists Make(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflowBaseObject obj) {
         var ci = new CompositeInstance(obj._Instance.Field, null);
         // Class and name are set on the instance before it is wrapped, so the wrapper sees a
         // fully typed instance from the start.
         ci.OfSpecificClass = obj.Schema.Classes["variable_exists"];
         ci.Name = "variable_exists";
         return Make(ci);
      }
      
      protected VariableExists(CompositeInstance instance) : base(instance) {}
      /// <summary>
      /// Hides the base Clone so callers get a VariableExists back; the cast requires the
      /// instance's Clone to yield a CompositeInstance at run time.
      /// </summary>
      public new VariableExists Clone() {
         return VariableExists.Make((CompositeInstance)base._Instance.Clone());
      }
      /// <summary>
      /// Stored as a symbol rather than a string, through GetSymbol and SetSymbol on the "name"
      /// slot.
      /// </summary>
      public string Name { //self
         get { return base._Instance.GetSymbol("name"); }
         set { base._Instance.SetSymbol("name", value); }
      }
      /// <summary>
      /// Find returning null means the slot was never set, which lets callers tell an absent name
      /// apart from whatever GetSymbol yields for a missing slot.
      /// </summary>
      public bool Name_HasValue {
         get { return base._Instance.Find("name") != null; }
      }
      public virtual void Accept(IVariableExistsVisitor visitor) {
      }
      public override void Accept(IConditionVisitor visitor) {
         // Because this has static type VariableExists here, overload resolution picks the
         // visitor's VariableExists overload.
         visitor.Visit(this);
      }
      public override void Accept(ITaskVisitor visitor) {
         visitor.Visit(this);
      }
   }

   /*\*\
    *
    * End of VariableExists class
    *
   \*\*/

   public class IntObject : IxralioWorkflowBaseObject {
      public static IntObject Make(CompositeInstance instance) {
         return new IntObject(instance);
      }
      
      public static IntObject Make(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflowBaseObject obj) {
         var ci = new CompositeInstance(obj._Instance.Field, null);
         ci.OfSpecificClass = obj.Schema.Classes["int_object"];
         ci.Name = "int_object";
         return Make(ci);
      }
      
      protected IntObject(CompositeInstance instance) : base(instance) {}
      public new IntObject Clone() {
         return IntObject.Make((CompositeInstance)base._Instance.Clone());
      }
      /// <summary>
      /// Copies through CompositeInstance.Assign, so this wrapper keeps its own instance instead of
      /// switching to rhs's.
      /// </summary>
      public void Assign(IntObject rhs) {
         base._Instance.Assign(rhs._Instance);
      }
   
      protected static string N(string s) { return Translation.ToPascal(s); }
   
      /// <summary>
      /// Reads and writes the "value" slot as an int; use Value_HasValue to check whether it was
      /// ever set.
      /// </summary>
      public int Value {
         get { return base._Instance.GetInt("value"); }
         set { base._Instance.SetInt("value", value); }
      }
      public bool Value_HasValue {
         get { return base._Instance.Find("value") != null; }
      }   
      public virtual void Accept(IIntObjectVisitor visitor) {
      }
   }
   
   /*\*\
    *
    * End of IntObject class
    *
   \*\*/

   public class StringObject : IxralioWorkflowBaseObject {
      public static StringObject Make(CompositeInstance instance) {
         return new StringObject(instance);
      }
      
      /// <summary>
      /// Same construction as the other factories, bound to the "string_object" class of obj's
      /// schema.
      /// </summary>
      public static StringObject Make(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflowBaseObject obj) {
         var ci = new CompositeInstance(obj._Instance.Field, null);
         ci.OfSpecificClass = obj.Schema.Classes["string_object"];
         ci.Name = "string_object";
         return Make(ci);
      }
      
      protected StringObject(CompositeInstance instance) : base(instance) {}
      public new StringObject Clone() {
         return StringObject.Make((CompositeInstance)base._Instance.Clone());
      }
      public void Assign(StringObject rhs) {
         base._Instance.Assign(rhs._Instance);
      }
   
      protected static string N(string s) { return Translation.ToPascal(s); }
   
      /// <summary>
      /// String counterpart of IntObject.Value, backed by the same "value" slot name.
      /// </summary>
      public string Value {
         get { return base._Instance.GetString("value"); }
         set { base._Instance.SetString("value", value); }
      }
      public bool Value_HasValue {
         get { return base._Instance.Find("value") != null; }
      }   
      public virtual void Accept(IStringObjectVisitor visitor) {
      }
   }
   
   /*\*\
    *
    * End of StringObject class
    *
   \*\*/

   public class BoolObject : IxralioWorkflowBaseObject {
      public static BoolObject Make(CompositeInstance instance) {
         return new BoolObject(instance);
      }
      
      public static BoolObject Make(WorkflowLibrary.GeneratedSchemas.CoreWorkflow.IxralioWorkflowBaseObject obj) {
         var ci = new CompositeInstance(obj._Instance.Field, null);
         ci.OfSpecificClass = obj.Schema.Classes["bool_object"];
         ci.Name = "bool_object";
         return Make(ci);
      }
      
      protected BoolObject(CompositeInstance instance) : base(instance) {}
      public new BoolObject Clone() {
         return BoolObject.Make((CompositeInstance)base._Instance.Clone());
      }
      public void Assign(BoolObject rhs) {
         base._Instance.Assign(rhs._Instance);
      }
   
      protected static string N(string s) { return Translation.ToPascal(s); }
   
      /// <summary>
      /// Bool counterpart of IntObject.Value; Value_HasValue tells an unset slot apart from false.
      /// </summary>
      public bool Value {
         get { return base._Instance.GetBool("value"); }
         set { base._Instance.SetBool("value", value); }
      }
      public bool Value_HasValue {
         get { return base._Instance.Find("value") != null; }
      }   
      public virtual void Accept(IBoolObjectVisitor visitor) {
      }
   }
   
   /*\*\
    *
    * End of BoolObject class
    *
   \*\*/
}
