/*
 * Declares shared enumerations for kinds of parse error, highlighting categories and path parts,
 * and a visitor over the schema field classes.
 */
using ParseLibrary.Utilities;
using System.Numerics;

namespace ParseLibrary
{
    public enum ErrorNumber
    {
        None,
        Ambiguous,
        ValidationError,
        Unexpected,
        RequiresTypeToBeSpecified,
        UnevenIndent,
        MoreThanMaxInstances,
        LessThanMinInstances,
        ExpectedStringLiteral,
        UnrecognizedField,
        ChildNodesNotExpected,
        SchemaDoesNotContainRootClass,
        TooManyInlineValues,
        InstancesOfAnAbstractClassCannotBeCreated,
        WrongInlineText,
        InvalidToken,
        IntOutOfRange,
        PatternNotMatched,
        InvalidDateOrTime,
        Custom,
        Duplicate
    }
    public enum Highlight
    {
        None,
        Symbol,
        Keyword,
        Literal,
        Comment,
        Custom,
        Warning,
        Error
    }

    public enum PathPartType
    {
        Root,
        Child
    }

    /// <summary>
    /// Has one Visit overload for each concrete field class, so double dispatch picks the overload
    /// by the field's runtime type. A new field class needs its own overload here, and every
    /// implementer must add it.
    /// </summary>
    public interface IFieldVisitor
    {
        void Visit(StringField field);
        void Visit(IntField field);
        void Visit(BigIntField field);
        void Visit(BoolField field);
        void Visit(SymbolField field);
        void Visit(DateTimeField field);
        void Visit(DateField field);
        void Visit(TimeField field);
        void Visit(EnumField field);
        void Visit(CompositeField field);
    }
}
