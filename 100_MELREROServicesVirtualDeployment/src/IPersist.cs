/*
 * Declares storage for XML-serializable items keyed by a string id: save one, delete one by id, or
 * load all back.
 */
namespace MELRERO.Services.VirtualDeployment
{
    using System.Collections;
    using System.Xml.Serialization;

    public interface IPersist
    {
        void Delete(string itemId);
        ICollection Load();
        void Save(string itemId, IXmlSerializable item);
    }

} // EOF namespace MELRERO.Services.VirtualDeployment.
