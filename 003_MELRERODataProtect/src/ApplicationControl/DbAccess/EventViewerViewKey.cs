#pragma warning disable 1573

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
   using System.CodeDom.Compiler;
   using System.Globalization;
   using System.Runtime.CompilerServices;
   using MELRERO.Data.DbAccessLayer;


   [GeneratedCode("DbalGenerator", "2.19.34467.0")]
   internal sealed class EventViewerViewKey : KeyBase
   {
      private readonly int _id;

      internal EventViewerViewKey(int id)
      {
         _id = id;
      }

      internal int Id
      {
         get
         {
            return _id;
         }
      }

      public override string ToString()
      {
         return string.Format(CultureInfo.InvariantCulture, "Id='{0}'", _id);
      }
   }
}
