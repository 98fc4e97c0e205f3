/*
 * A serializable base that records one Operation kind, fixed at construction; each subclass passes
 * its own kind to this constructor.
 */
using System;

namespace ValroTro.Aom.BranchManagement.ApplicationOperations
{
	public enum Operation
	{
		None = 0,
		PropertySet,
		Connected,
	}

	[Serializable()]
	public class OperationBase
    {
        public readonly Operation Operation;

        public OperationBase(Operation operation)
		{
			Operation = operation;
		}
    }
}
