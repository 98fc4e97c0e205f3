/*
 * Immutable export of a service pack level with a name, ordinal and id. FromDto maps a
 * ServicePackDto and returns null for a null input, so callers may receive null rather than an
 * empty level.
 */
using System;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Api.Protect.Models.Export
{
	public sealed class ProductLevel
	{
		readonly string _name;
		readonly int? _ordinal;
		readonly Guid? _uid;

		internal ProductLevel(string name, int? ordinal, Guid? uid)
		{
			_name = name;
			_ordinal = ordinal;
			_uid = uid;
		}

		public string Name
		{
			get { return _name; }
		}

		public int? Ordinal
		{
			get { return _ordinal; }
		}

		public Guid? Uid
		{
			get { return _uid; }
		}

		internal static ProductLevel FromDto(ServicePackDto dto)
		{
			if (dto == null)
				return null;
			return new ProductLevel(dto.Name, dto.Ordinal, dto.Uid);
		}
	}
}
