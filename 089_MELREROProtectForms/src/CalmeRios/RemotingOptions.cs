/*
 * Exposes a port number and an SSL choice through the numeric editor and check box that the
 * designer part lays out. SetTemplate copies a template's SSL flag and port into them. Changing
 * the check box rewrites the default-port hint: 5986 when SSL is on, 5985 when it is off.
 */
using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.CalmeRios
{
   public sealed partial class RemotingOptions : STUserControl
   {
      public RemotingOptions()
      {
         InitializeComponent();
      }

      public int Port
      {
         // Casting the editor's decimal value to int cannot lose a fraction, because the designer
         // turns float input off and caps the value at 65535.
         get => (int)numPort.Value;
         set => numPort.Value = value;
      }

      public bool UseSsl
      {
         get => chkUseSSL.Checked;
         set => chkUseSSL.Checked = value;
      }

      internal void SetTemplate(CalmeRioTemplateDetails template)
      {
         Argument.NotNull(template, nameof (template));

         UseSsl = template.UseSsl;
         Port = template.Port;
      }

      private void OnUseSslCheckedChanged(object sender, EventArgs e)
      {
         // Currently, those are WinRM HTTPS and HTTP ports, use those as default,
         // instead of https://docs.microsoft.com/en-us/windows/win32/winrm/ports-and-endpoints?redirectedfrom=MSDN
         lblDefault.Text = string.Format(CultureInfo.CurrentCulture, FormResources.DefaultXHint_1, UseSsl ? 5986 : 5985);
      }
   }
}
