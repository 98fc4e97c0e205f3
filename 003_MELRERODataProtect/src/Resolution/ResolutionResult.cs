/*
 * Wraps one resolution result row accessor and exposes its columns as typed properties. The public
 * constructor builds a new row with Id and ScanId set to -1 and code Equivalent. Rows read from
 * the database are wrapped through Bind. PrepareForInsert must supply a real scan id before the
 * row is inserted. Integer code columns are mapped back to enums, and an unknown code becomes
 * Invalid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.Resolution
{
    public sealed class ResolutionResult
    {
        private readonly DbAccess.ResolutionResultAccessor _accessor;

        /// <summary>
        /// Used by Bind to wrap rows that have already been read, so no arguments are checked here.
        /// </summary>
        private ResolutionResult(DbAccess.ResolutionResultAccessor accessor)
        {
            _accessor = accessor;
        }

        public ResolutionResult(Guid uid,
                                DateTime created,
                                string discoveryFilterName,
                                DiscoveryFilterType discoveryFilterType,
                                string machineGroupName)
        {
            Argument.NotEmpty(uid, "uid");
            Argument.NotNullOrEmpty(discoveryFilterName, "discoveryFilterName");

            // -1 marks Id and ScanId as not yet assigned, and PrepareForInsert later replaces
            // ScanId. machineGroupName is not checked and may be null.
            _accessor = new DbAccess.ResolutionResultAccessor
            {
                Id = -1,
                Uid = uid,
                Code = (int)ResolutionResultCode.Equivalent,
                Created = created,
                DiscoveryFilterName = discoveryFilterName,
                DiscoveryFilterType = (int)discoveryFilterType,
                MachineGroupName = machineGroupName,
                ScanId = -1
            };
        }

        internal DbAccess.ResolutionResultAccessor Accessor => _accessor;
        public ResolutionResultCode Code
        {
            // Reading goes through MapFilterType, so a stored integer outside ResolutionResultCode
            // comes back as Invalid rather than as an undefined enum value.
            get { return MapFilterType(_accessor.Code); }
            set { _accessor.Code = (int)value; }
        }

        public DateTime Created => _accessor.Created;

        public string DiscoveryFilterName => _accessor.DiscoveryFilterName;

        public DiscoveryFilterType DiscoveryFilterType => DiscoveryFilter.MapFilterType(_accessor.DiscoveryFilterType);

        public int Id => _accessor.Id;

        public string MachineGroupName => _accessor.MachineGroupName;

        public string Message
        {
            get { return _accessor.Message; }
            set { _accessor.Message = value; }
        }

        public int? NativeCode
        {
            get { return _accessor.NativeCode; }
            set { _accessor.NativeCode = value; }
        }

        public int ScanId => _accessor.ScanId;

        public Guid Uid => _accessor.Uid;

        internal static ResolutionResult[] Bind(IEnumerable<DbAccess.ResolutionResultAccessor> accessors)
        {
            return accessors.Select(accessor => new ResolutionResult(accessor)).ToArray();
        }

        /// <summary>
        /// Rejects only -1, the value the public constructor sets, so the scan must already have an
        /// id before a result is tied to it. Any other value, 0 included, is accepted.
        /// </summary>
        internal void PrepareForInsert(int scanId)
        {
            if (scanId == -1)
            {
                throw new InvalidOperationException(
                                                    string.Format(
                                                        CultureInfo.CurrentCulture,
                                                        Properties.Resources.EntityMustBePersisted_1,
                                                        "Scan"));
            }

            _accessor.ScanId = scanId;
        }

        /// <summary>
        /// Enum.IsDefined matches the exact integer. For example, a code stored by a newer writer
        /// that has no member here maps to Invalid, and the getter never throws.
        /// </summary>
        private static ResolutionResultCode MapFilterType(int type)
        {
            if (Enum.IsDefined(typeof(ResolutionResultCode), type))
            {
                return (ResolutionResultCode)type;
            }

            return ResolutionResultCode.Invalid;
        }
    }
}
