namespace ValroTro.Aom.Events
{
	/// <summary>
	/// Values are implicit. Undefined is 0 and End follows every real action, so inserting a member
	/// shifts all later numbers.
	/// </summary>
	public enum Action
	{
		Undefined,
		OnBeforePropertyChanged,
		OnAfterPropertyChanged,
		OnBeforeInsert,
		OnAfterInsert,
		OnBeforeRemove,
		OnAfterRemove,
		OnBeforePutItem,
		OnAfterPutItem,
		OnBeforeSwap,
		OnAfterSwap,
		OnBeforeClear,
		OnAfterClear,
		OnBeforeRemoveMultiple,
		OnAfterRemoveMultiple,
		OnBeforeInsertMultiple,
		OnAfterInsertMultiple,
		OnBeforeReorder,
		OnAfterReorder,
		OnBeforeUnreorder,
		OnAfterUnreorder,
		OnBeforeInsertCollection,
		OnAfterInsertCollection,
		OnBeforeRemoveCollection,
		OnAfterRemoveCollection,
		OnBeforeReset,
		OnAfterReset,
		OnBeforeInvokeMethod,
		OnAfterInvokeMethod,
		OnBeforeParseXml,
		OnAfterParseXml,
		OnAfterResumeUpdate,
		OnTearDown,
		/// <summary>
		/// This value is included for backwards compatibility with consumers of the AOM that predate the presence of the individual on-ready states
		/// </summary>
		OnReadyStateChanged,
		/// <summary>
		/// Members after OnReadyStateChanged are not part of the Before/After pairs.
		/// </summary>
		OnQueryPath,
		OnAfterCustom,
		End,
	}
}
