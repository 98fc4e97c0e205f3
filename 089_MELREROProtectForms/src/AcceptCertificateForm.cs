/*
 * Shows a certificate with an error message and lets the user accept or reject it. The constructor
 * stores both, OnLoadAsync writes them into the labels, and the buttons close the form with
 * DialogResult Yes for accept or No for cancel.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.CA;
using MELRERO.Core.Security.Cryptography;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal sealed partial class AcceptCertificateForm : STForm
    {
        private readonly X509Certificate2 _certificate;
        private readonly string _error;

        internal AcceptCertificateForm(X509Certificate2 certificate, string error)
        {
            InitializeComponent();
            _certificate = certificate;
            _error = error;
        }

        protected override Task OnLoadAsync()
        {
            var simpleName = _certificate.GetNameInfo(X509NameType.SimpleName, forIssuer: false);
            // This may return null; the join below then uses an empty array, leaving the name list
            // blank.
            var subjectAlternativeNames = ConsoleCertificateManager.FindCertificateSubjectAlternativeNames(_certificate);

            lblCertificateValidity.ApplyErrorStyle();
            lblCertificateValidity.Text = this._error;
            // The format gets three arguments: the simple name, each alternative name on its own
            // line, and a line break.
            lblDetails.Text = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.CertDetails_3,
                simpleName,
                string.Join(Environment.NewLine, subjectAlternativeNames?.GetAllNames() ?? Array.Empty<string>()),
                Environment.NewLine);
            return Task.CompletedTask;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus starts on Details, so pressing Enter opens the viewer rather than accepting.
            btnDetails.Select();
        }

        private void BtnAcceptClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            // The designer also gives this button a Cancel result, but this handler replaces it
            // with No.
            this.DialogResult = DialogResult.No;
            Close();
        }

        private void BtnDetailsClick(object sender, EventArgs e)
        {
            X509Certificate2UI.DisplayCertificate(this._certificate);
        }
    }
}
