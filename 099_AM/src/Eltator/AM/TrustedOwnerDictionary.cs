/*
 * Declares TrustedOwnerDictionary as an AomMap from string keys to TrustedOwner objects, bound to
 * the schema class AM.TrustedOwnerDictionary. The key is each element's DisplayName, compared
 * case-insensitively when the fallback path of ManufactureInstance builds the map.
 */
using System;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;

namespace Eltator.AM
{
		/// <summary>
		/// TrustedOwnerDictionary.
		/// </summary>
		[Serializable]
		[AomXmlClass (FullyQualifiedName="AM.TrustedOwnerDictionary")]
		public partial class TrustedOwnerDictionary : AomMap<string, TrustedOwner>
		{
              /// <summary>
              /// Matches the name given in AomXmlClass.
              /// </summary>
              [System.ComponentModel.Category("Aom Schema Definition")]
              public override string AomSchemaClassName
              {
                  get
                  {
                      return "AM.TrustedOwnerDictionary";
                  }
              }

              [System.ComponentModel.Category("Aom Schema Definition")]
              public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
              {
                  get
                  {
                      return Eltator.AMSchema.Definition;
                  }
              }
		}
}
