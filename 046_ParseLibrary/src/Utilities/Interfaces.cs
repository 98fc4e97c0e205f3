/*
 * Contracts for code generation and for hierarchical serialization. ICppEntity and ICsEntity write
 * source text into an indenting string builder. ISerializableHierarchy objects write named values
 * through an IHierarchySerializer and read them back through an IHierarchyDeserializer, and
 * ISerializableHierarchyRoot adds the schema text.
 */
using System.Numerics;

namespace ParseLibrary.Utilities
{
    public interface ICppEntity
    {
        void Generate(IndentStringBuilder sb);
    }

    public enum CsAccessModifier { Private, Public, Internal }

    public interface ICsEntity
    {
        void Generate(IndentStringBuilder sb);
    }

    public interface IHierarchyDeserializer
    {
        /// <summary>
        /// Each kind has a plain read and a WithoutDefault variant. For value types the variant
        /// returns a nullable, which leaves room for a missing value where the plain read must
        /// produce one.
        /// </summary>
        bool ReadBool(string name);
        bool? ReadBoolWithoutDefault(string name);
        string ReadString(string name);
        string ReadStringWithoutDefault(string name);
        Symbol ReadSymbol(string name);
        Symbol ReadSymbolWithoutDefault(string name);
        int ReadInt(string name);
        int? ReadIntWithoutDefault(string name);
        System.DateTime ReadDateTime(string name);
        System.DateTime? ReadDateTimeWithoutDefault(string name);
        Date ReadDate(string name);
        Date ReadDateWithoutDefault(string name);
        Time ReadTime(string name);
        Time ReadTimeWithoutDefault(string name);
        BigInteger ReadBigInt(string name);
        BigInteger? ReadBigIntWithoutDefault(string name);

        /// <summary>
        /// The caller passes the enum's System.Type so the reader knows which enum type to produce.
        /// </summary>
        System.Enum ReadEnum(string name, System.Type type);
        System.Enum ReadEnumWithoutDefault(string name, System.Type type);
        /// <summary>
        /// Objects and arrays are read by name along with a namespace name; ReadArray yields a
        /// sequence of objects.
        /// </summary>
        ISerializableHierarchy ReadObject(string name, string namespaceName);
        ISerializableHierarchy ReadObjectWithoutDefault(string name, string namespaceName);
        System.Collections.Generic.IEnumerable<ISerializableHierarchy> ReadArray(string name, string namespaceName);
    }

    public interface IHierarchySerializer
    {
        /// <summary>
        /// Write overloads match the reads, and the nullable overloads pair with the WithoutDefault
        /// variants for bool, int, DateTime and BigInteger.
        /// </summary>
        void Write(string name, bool value);
        void Write(string name, bool? value);
        void Write(string name, string value);
        void Write(string name, Symbol value);
        void Write(string name, int value);
        void Write(string name, int? value);
        void Write(string name, System.DateTime value);
        void Write(string name, System.DateTime? value);
        void Write(string name, Date value);
        void Write(string name, Time value);
        void Write(string name, BigInteger value);
        void Write(string name, BigInteger? value);
        void Write(string name, System.Enum value);
        void Write(string name, ISerializableHierarchy obj);
        void Write(string name, System.Collections.Generic.IEnumerable<ISerializableHierarchy> list);
    }

    public interface ISerializableHierarchy
    {
        void Serialize(IHierarchySerializer serializer);
        void Deserialize(IHierarchyDeserializer deserializer);
        string EditorTypeName { get; }
    }

    public interface ISerializableHierarchyRoot : ISerializableHierarchy
    {
        string SchemaText { get; }
    }
}
