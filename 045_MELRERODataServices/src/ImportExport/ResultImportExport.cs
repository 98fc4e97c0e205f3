using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Services.ImportExport.DbAccess;

namespace MELRERO.Data.Services.ImportExport
{
   /// <summary>
   /// Stores data related to a result update, consisting of the result document unique identifier and import/export dates.
   /// </summary>
   public sealed class ResultImportExport : IEquatable<ResultImportExport>
   {
      /// <summary>
      /// All state lives in the accessor; the public properties read through it.
      /// </summary>
      private readonly ResultImportExportAccessor _accessor;

      private ResultImportExport(ResultImportExportAccessor accessor)
      {
         _accessor = accessor;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResultImportExport"/> class
      /// with the specified unique identifier, document type, entity identifiers and import date.
      /// </summary>
      /// <param name="documentId">The 128-bit UUID (a.k.a. GUID) of new instance.</param>
      /// <param name="documentType">The type to which the document belongs.</param>
      /// <param name="entityId"> The identifier of the only related entity.</param>
      /// <param name="importDate">The UTC date and time that the document was imported.</param>
      public ResultImportExport(Guid documentId, ResultDocumentType documentType, int entityId, DateTime importDate)
      {
         // An empty GUID is rejected because equality and hashing depend only on DocumentId.
         Argument.NotEmpty(documentId, nameof(documentId));

         // ExportDate and EntityId2 are left unset, so a new instance always starts out not
         // exported.
         _accessor = new ResultImportExportAccessor
         {
            DocumentId = documentId,
            DocumentType = (byte)documentType,
            EntityId1 = entityId,
            ImportDate = importDate
         };
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ResultImportExport"/> class
      /// with the specified unique identifier, document type, entity identifiers and import date.
      /// </summary>
      /// <param name="documentId">The 128-bit UUID (a.k.a. GUID) of new instance.</param>
      /// <param name="documentType">The type to which the document belongs.</param>
      /// <param name="entityId1">The identifier of the first related entity.</param>
      /// <param name="entityId2">The identifier of the second related entity.</param>
      /// <param name="importDate">The UTC date and time that the document was imported.</param>
      public ResultImportExport(Guid documentId, ResultDocumentType documentType, int entityId1, int? entityId2, DateTime importDate)
         : this(documentId, documentType, entityId1, importDate)
      {
         // This overload reuses the shorter constructor and then sets the optional second entity
         // on the same accessor.
         _accessor.EntityId2 = entityId2;
      }

      /// <summary>
      /// The accessor is shared rather than copied, so persistence code sees any later change to
      /// it.
      /// </summary>
      internal ResultImportExportAccessor Accessor => _accessor;

      /// <summary>
      /// Gets the 128-bit UUID (a.k.a. GUID) to uniquely identify the document.
      /// </summary>
      public Guid DocumentId => _accessor.DocumentId;

      /// <summary>
      /// Gets a value indicating document type.
      /// </summary>
      public ResultDocumentType DocumentType => (ResultDocumentType)_accessor.DocumentType;

      /// <summary>
      /// Gets the identifier of the only related entity.
      /// </summary>
      public int EntityId1 => _accessor.EntityId1;

      /// <summary>
      /// Gets the identifier of the second related entity.
      /// </summary>
      public int? EntityId2 => _accessor.EntityId2;

      /// <summary>
      /// Gets the UTC date and time that the document was exported or <see langword="null" />.
      /// </summary>
      public DateTime? ExportDate => _accessor.ExportDate;

      /// <summary>
      /// Gets the UTC date and time that the document was imported.
      /// </summary>
      public DateTime ImportDate => _accessor.ImportDate;

      internal static ResultImportExport[] Bind(IEnumerable<ResultImportExportAccessor> accessors)
      {
         // ToArray forces the projection immediately, so the accessor list is read only once.
         return accessors.Select(acc => new ResultImportExport(acc)).ToArray();
      }

      /// <summary>
      /// Indicates whether this instance and a specified object are equal.
      /// </summary>
      /// <param name="obj">The object to compare with this instance.</param>
      /// <returns>
      /// <c>true</c> if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, <c>false</c>.
      /// </returns>
      public override bool Equals(object obj)
      {
         return Equals(obj as ResultImportExport);
      }

      /// <summary>
      /// Returns the hash code for this instance.
      /// </summary>
      /// <returns>An integer that represents the hash code for this instance.</returns>
      public override int GetHashCode()
      {
         // Hashing only DocumentId keeps it consistent with Equals, which ignores dates, type and
         // entity ids.
         return DocumentId.GetHashCode();
      }

      /// <summary>
      /// Indicates whether this instance and a specified object are equal.
      /// </summary>
      /// <param name="other">An object to compare with this instance.</param>
      /// <returns>
      /// <c>true</c> if <paramref name="other"/> and this instance are the same instance or if they have the same identifier; otherwise, <c>false</c>.
      /// </returns>
      public bool Equals(ResultImportExport other)
      {
         if (other == null)
            return false;

         if (ReferenceEquals(this, other))
            return true;

         // Two instances with the same DocumentId are equal even when their export or import dates
         // differ.
         return DocumentId == other.DocumentId;
      }
   }
}
