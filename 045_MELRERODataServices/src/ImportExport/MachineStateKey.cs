using System;
using System.Net;
using MELRERO.Core;

namespace MELRERO.Data.Services.ImportExport
{
   /// <summary>
   /// Stores data that uniquely refers to a machine state.
   /// </summary>
   public sealed class MachineStateKey
   {
      private readonly int _machineStateId;
      private readonly ulong _version;

      private MachineStateKey(int machineStateId, ulong version)
      {
         _machineStateId = machineStateId;
         _version = version;
      }

      /// <summary>
      /// Gets the unique identifier of the machine state.
      /// </summary>
      public int MachineStateId => _machineStateId;

      /// <summary>
      /// Gets the state unique version as it existed at the time of data reading. The representation of this value is implementation dependent.
      /// </summary>
      [CLSCompliant(false)]
      public ulong Version => _version;

      internal static MachineStateKey Bind(int machineStateId, byte[] version)
      {
         // This reverses the encoding used for bookmarks: the big-endian 8 bytes are read as a
         // long, converted to host order and reinterpreted as an unsigned value. The array must
         // hold at least 8 bytes, or ToInt64 throws.
         var unsignedVersion = (ulong)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(version, 0));
         return new MachineStateKey(machineStateId, unsignedVersion);
      }
   }
}
