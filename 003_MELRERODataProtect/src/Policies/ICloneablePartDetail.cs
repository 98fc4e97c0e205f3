/*
 * Clone takes a name string and returns a PolicyPart.
 */
using System;

namespace MELRERO.Data.Protect.Policies
{
	public interface ICloneablePartDetail
	{
		PolicyPart Clone(String name);
	}
}
