/*
 * Acts as the XML serializer root for the Events document, where each Event child becomes one
 * ACXmlEventDto.
 */
namespace MELRERO.Services.Import.ApplicationControl
{
	using System.Xml.Serialization;

#pragma warning disable IDE1006 // Hide the writing style of the generated code.
	/// <summary>
	/// Root object for the ACXml data.
	/// </summary>
	[XmlRoot( "Events" )]
	public sealed class ACXmlEventsDto
	{
#pragma warning restore IDE1006 // Hide the writing style of the generated code.
		private ACXmlEventDto[] _events;

		/// <summary>
		/// Event elements sit directly under Events, with no wrapping array element.
		/// </summary>
		[XmlElement( "Event" )]
		public ACXmlEventDto[] Events { get { return _events; } set { _events = value; } }
	}
}
