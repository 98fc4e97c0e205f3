/*
 * Declares visitor interfaces for the generated schema wrapper classes. Most declare a single
 * Visit method for one class. The grouped ones (IFieldVisitor, IInlineVisitor, IObjectVisitor,
 * IPrimitiveVisitor, IReferenceVisitor) declare one overload for each member of a family, so one
 * visitor object can handle every kind in it.
 */
using ParseLibrary.Utilities;
using System;

namespace ParseLibrary.GeneratedSchemas
{
    public interface IAttributeVisitor
    {
        void Visit(Attribute x);
    }

    public interface IBigIntVisitor
    {
        void Visit(BigInt x);
    }

    public interface IBoolVisitor
    {
        void Visit(Bool x);
    }

    public interface IClassVisitor
    {
        void Visit(Class x);
    }

    public interface IDateVisitor
    {
        void Visit(Date x);
    }

    public interface IDateTimeVisitor
    {
        void Visit(DateTime x);
    }

    public interface IEnumDefVisitor
    {
        void Visit(EnumDef x);
    }

    public interface IEnumDefItemVisitor
    {
        void Visit(EnumDefItem x);
    }

    public interface IEnumVisitor
    {
        void Visit(Enum x);
    }

    public interface IFieldNameVisitor
    {
        void Visit(FieldName x);
    }

    /// <summary>
    /// Covers every primitive kind in IPrimitiveVisitor, the four multiplicities in IObjectVisitor,
    /// and Enum. It repeats their overloads rather than inheriting them, so a change to either
    /// group must be copied here. It is a separate type from ParseLibrary.IFieldVisitor.
    /// </summary>
    public interface IFieldVisitor
    {
        void Visit(String x);
        void Visit(Symbol x);
        void Visit(Int x);
        void Visit(BigInt x);
        void Visit(DateTime x);
        void Visit(Date x);
        void Visit(Time x);
        void Visit(Bool x);
        void Visit(One x);
        void Visit(Optional x);
        void Visit(Many x);
        void Visit(OneOrMore x);
        void Visit(Enum x);
    }

    public interface IGeneratedSchemaVisitor
    {
        void Visit(GeneratedSchema x);
    }

    public interface IIncludeVisitor
    {
        void Visit(Include x);
    }

    /// <summary>
    /// Called from the Accept overrides of InlineField and InlineText, each of which passes itself.
    /// </summary>
    public interface IInlineVisitor
    {
        void Visit(InlineField x);
        void Visit(InlineText x);
    }

    public interface  IInlineFieldVisitor
    {
        void Visit(InlineField x);
    }

    public interface  IInlineTextVisitor
    {
        void Visit(InlineText x);
    }

    public interface IIntVisitor
    {
        void Visit(Int x);
    }

    public interface IManyVisitor
    {
        void Visit(Many x);
    }

    public interface IObjectVisitor
    {
        void Visit(One x);
        void Visit(Optional x);
        void Visit(Many x);
        void Visit(OneOrMore x);
    }

    public interface IOneVisitor
    {
        void Visit(One x);
    }

    public interface IOneOrMoreVisitor
    {
        void Visit(OneOrMore x);
    }

    public interface IOptionalVisitor
    {
        void Visit(Optional x);
    }

    public interface IStringVisitor
    {
        void Visit(String x);
    }

    public interface ISymbolVisitor
    {
        void Visit(Symbol x);
    }

    /// <summary>
    /// Lists only the scalar kinds; a visitor that must also handle the object multiplicities or
    /// Enum uses IFieldVisitor.
    /// </summary>
    public interface IPrimitiveVisitor
    {
        void Visit(String x);
        void Visit(Symbol x);
        void Visit(Int x);
        void Visit(BigInt x);
        void Visit(DateTime x);
        void Visit(Date x);
        void Visit(Time x);
        void Visit(Bool x);
    }

    /// <summary>
    /// Groups the reference multiplicities, which match IObjectVisitor's except that there is no
    /// Optional form.
    /// </summary>
    public interface IReferenceVisitor
    {
        void Visit(ReferencesOne x);
        void Visit(ReferencesMany x);
        void Visit(ReferencesOneOrMore x);
    }

    public interface IReferencesOneVisitor
    {
        void Visit(ReferencesOne x);
    }

    public interface IReferencesManyVisitor
    {
        void Visit(ReferencesMany x);
    }

    public interface IReferencesOneOrMoreVisitor
    {
        void Visit(ReferencesOneOrMore x);
    }

    public interface ITimeVisitor
    {
        void Visit(Time x);
    }

    public interface ITypeListItemVisitor
    {
        void Visit(TypeListItem x);
    }

    public interface ITypeListVisitor
    {
        void Visit(TypeList x);
    }

    public interface IUniqueVisitor
    {
        void Visit(Unique x);
    }
}
