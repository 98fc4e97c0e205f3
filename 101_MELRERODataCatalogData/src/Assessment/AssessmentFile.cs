/*
 * Describes a file that an assessment checks: a numeric file id, a name, a location id and an
 * optional path. Equality and the hash code both use only the file id, so two instances with the
 * same id match in sets and dictionaries even if their names or paths differ.
 */
using System;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;

namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class AssessmentFile : IEquatable<AssessmentFile>
    {
        private readonly Int32 _fileId;
        private readonly Int32 _locationId;
        private readonly String _name;
        private String _path;

        /// <summary>
        /// The name is checked with Argument.NotNullOrEmpty before any field is assigned. The path
        /// stays null until it is set through Path or the public constructor.
        /// </summary>
        internal AssessmentFile(Int32 fileId, String name, Int32 locationId)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            _fileId = fileId;
            _name = name;
            _locationId = locationId;
        }

        public AssessmentFile(Int32 fileId, String name, Int32 locationId, String path) : this (fileId, name, locationId)
        {
            _path = path;
        }

        public Boolean Equals(AssessmentFile other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (ReferenceEquals(other, null)) return false;

            return _fileId == other.FileId;
        }

        public Int32 FileId          => _fileId;

        public Int32 LocationId      => _locationId;

        public String Name           => _name;

        public String Path           { get { return _path; } internal set { _path = value; } }
        
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as AssessmentFile);
        }

        public override Int32 GetHashCode()
        {
            return _fileId;
        }
    }
}
