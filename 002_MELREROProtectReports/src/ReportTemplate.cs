/*
 * Applies a shared layout and branding to a section report. The constructor makes sure the report
 * and page header and footer sections exist, adds a title, logo, subtitle, date, coloured rules
 * and a final-page label, and hooks report events. While the report renders, the NoData event sets
 * a flag that the page header's Format handler reads to replace the header with a no-data message
 * and hide body sections. The header's BeforePrint fills the page number from a hidden
 * running-count text box, and the footer's BeforePrint makes the initially hidden page header
 * visible. Dispose releases the wrapped report and its page sections.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.ReportEngine;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Reports.Properties;

namespace MELRERO.Protect.Reports
{
    internal sealed class ReportTemplate : IDisposable
    {
        /// <summary>
        /// Fixed at construction; it picks the rule colours and the subtitle text.
        /// </summary>
        private readonly ReportCategory _reportType;
        /// <summary>
        /// Guards the second _disposed check so concurrent Dispose calls run the release steps
        /// once.
        /// </summary>
        private readonly object _disposeContextLock = new object();
        private SectionReport _activeReport;
        private bool _disposed;
        /// <summary>
        /// True after construction; SetHandleNoDataEvent can turn off the no-data substitution.
        /// </summary>
        private bool _handleNoDataEvent;
        /// <summary>
        /// Set only by BaseNoData and never reset, so it stays true once the report has raised
        /// NoData.
        /// </summary>
        private bool _noData;
        private PageFooter _pageFooter;
        private PageHeader _pageHeader;

        /// <summary>
        /// 1 inch = 1440 units by default.  User inputs are always in inches, so this makes a single place to change if it's ever needed.
        /// </summary>
        public const float LayoutDivisor = 1440;

        /// <summary>
        /// Constructor for ReportTemplate class
        /// </summary>
        /// <param name="activeReport">The report that should be modified by this class</param>
        /// <param name="options">The options used to setup the report</param>
        internal ReportTemplate(SectionReport activeReport, ReportOptions options)
            : this(activeReport, options, PageOrientation.Portrait)
        {
        }

        /// <summary>
        /// Constructor for ReportTemplate class
        /// </summary>
        /// <param name="activeReport">The report that should be modified by this class</param>
        /// <param name="options">The options used to setup the report</param>
        /// <param name="orientation">Specifies portrait or landscape</param>
        internal ReportTemplate(SectionReport activeReport, ReportOptions options, PageOrientation orientation)
        {
            Argument.NotNull(options, "options");

            _activeReport = activeReport;

            string title = options.Title;
            _reportType = options.ReportType;

            _handleNoDataEvent = true;

            // Report header and footer are inserted together when the report header is missing;
            // the footer lookup on the next step relies on a footer then existing.
            if (_activeReport.Sections["ReportHeader"] == null)
            {
                _activeReport.Sections.InsertReportHF();
            }

            // The final-page footer is laid out with its own orientation width before the page
            // sections are looked up.
            SetReportFooterControls(_activeReport.Sections["ReportFooter"] as ReportFooter, orientation);

            // The page header and footer pair is inserted only when both are absent; if just one
            // exists, the other field stays null and the null checks below skip its handlers.
            if (_activeReport.Sections["PageHeader"] == null && _activeReport.Sections["PageFooter"] == null)
            {
                _activeReport.Sections.InsertPageHF();
            }

            _pageHeader = (PageHeader)_activeReport.Sections["PageHeader"];
            _pageFooter = (PageFooter)_activeReport.Sections["PageFooter"];

            _activeReport.NoData += BaseNoData;

            if (_pageHeader != null)
            {
                _pageHeader.Format += PageHeaderCheckNoData;
                _pageHeader.BeforePrint += PageHeaderSetPageNumber;
            }

            if (_pageFooter != null)
            {
                _pageFooter.BeforePrint += PageFooterSetPageHeaderVisible;
            }

            // Runs last because it writes into _pageHeader and _pageFooter, which must already be
            // assigned above.
            SetTemplateControls(title, _activeReport, (ReportHeader)_activeReport.Sections["ReportHeader"], orientation);
        }

        /// <summary>
        /// Lets callers tell after rendering whether the report raised NoData.
        /// </summary>
        internal bool NoData
        {
            get { return _noData; }
        }

        ~ReportTemplate()
        {
            // The finalizer passes false, so only the flag is set and the report and sections are
            // not touched.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void SetHandleNoDataEvent(bool value)
        {
            // Passing false before rendering leaves the page header as built even when the report
            // raises NoData.
            _handleNoDataEvent = value;
        }

        private void BaseNoData(object sender, EventArgs eArgs)
        {
            _noData = true;
        }

        /// <summary>
        /// With printWidth 7.5 and logoWidth 2.1458333, Left becomes 5.3541667, so the logo's right
        /// edge meets the print width at the top of the header.
        /// </summary>
        private static Picture BuildPicture(float printWidth, float logoWidth)
        {
            Bitmap colorLogo = ReportPreviews.ReportLogo;
            var templatePicture = new Picture
                                      {
                                          Height = .33333334f,
                                          Image = colorLogo,
                                          Left = printWidth - logoWidth,
                                          Name = "TemplatePicture",
                                          PictureAlignment = PictureAlignment.BottomRight,
                                          Top = 0,
                                          Width = logoWidth,
                                      };

            return templatePicture;
        }

        /// <summary>
        /// Colours only the page header rule: AssetInventory gets dark green, PowerStatus bright
        /// green, and any other category orange.
        /// </summary>
        private Color DetermineLineColor()
        {
            Color lineColor;
            switch (_reportType)
            {
                case ReportCategory.AssetInventory:
                    lineColor = Palette.DarkGreen;
                    break;
                case ReportCategory.PowerStatus:
                    lineColor = Palette.BrightGreen;
                    break;
                default:
                    lineColor = Palette.Orange;
                    break;
            }
            return lineColor;
        }

        private void Dispose(bool disposing)
        {
            // Checked outside the lock to skip locking once disposed, then checked again inside it
            // so only one caller runs the release steps.
            if (_disposed == false)
            {
                lock (_disposeContextLock)
                {
                    if (_disposed == false)
                    {
                        // Marked first: disposing the report disposes this template again.
                        _disposed = true;
                        if (disposing)
                        {
                            // The report is released before the page sections; each field is
                            // nulled so the template holds no released object.
                            _activeReport.Dispose();
                            _activeReport = null;
                            _pageFooter.Dispose();
                            _pageFooter = null;
                            _pageHeader.Dispose();
                            _pageHeader = null;
                        }
                    }
                }
            }
        }

        private void PageFooterSetPageHeaderVisible(object sender, EventArgs eArgs)
        {
            // The page header starts hidden in SetPageHeaderControls; this runs on each page
            // footer print, so page headers formatted after the first footer has printed are
            // shown.
            _pageHeader.Visible = true;
        }

        private void PageHeaderCheckNoData(object sender, EventArgs eArgs)
        {
            // The message replaces the header only when the report raised NoData and the caller
            // has not turned handling off.
            if (_handleNoDataEvent && _noData)
            {
                SetPageControlsNoData(_activeReport.Sections);
            }
        }

        private void PageHeaderSetPageNumber(object sender, EventArgs eArgs)
        {
            SetPageNumber(_pageHeader);
        }

        /// <summary>
        /// Walks every section: the page header stays visible and is reused for the message, report
        /// header and footer keep their visibility, and every other section is hidden. The casts
        /// rely on the txtPageHeading and labelPageNumber controls that SetPageHeaderControls adds.
        /// </summary>
        private static void SetPageControlsNoData(IEnumerable sectionCollection)
        {
            foreach (Section section in sectionCollection)
            {
                if (section.Name == "PageHeader")
                {
                    section.Visible = true;
                    var noDataText = (TextBox)section.Controls["txtPageHeading"];
                    // Moves the heading to the top because it becomes the only visible text in the
                    // header.
                    noDataText.Top = 0;
                    noDataText.Text = Resources.ReportNoData;
                    noDataText.Style = "font-size: 12pt; font-family: Arial; font-weight:bold; ";
                    ((Label)section.Controls["labelPageNumber"]).Visible = false;
                }
                else if (section.Name != "ReportHeader" && section.Name != "ReportFooter")
                {
                    section.Visible = false;
                }
            }
        }

        private void SetPageHeaderControls(string title, PageHeader pageHeader, float printWidth)
        {
            Color lineColor = DetermineLineColor();

            // Hidden until a page footer's BeforePrint or the no-data handler sets it visible.
            pageHeader.Visible = false;

            // Math.Max keeps a taller height already set in the report design and only raises a
            // shorter one.
            pageHeader.Height = Math.Max(.2638889f, pageHeader.Height);

            var headingTextBox = new TextBox
                                     {
                                         Height = .1666667f,
                                         Left = 0,
                                         Name = "txtPageHeading",
                                         Style = "font-size: 8.25pt; font-family: Arial; ",
                                         Text = title,
                                         Top = .04166667f,
                                         Width = 6.375f
                                     };
            pageHeader.Controls.Add(headingTextBox);

            // Right-aligned on the page: in portrait, Left is 7.5 - 1.0188 = 6.4812. The title
            // text is a placeholder that SetPageNumber overwrites on each BeforePrint.
            var pageInfoLabel = new Label
                                    {
                                        Height = .1666667f,
                                        Left = printWidth - 1.0188f,
                                        Name = "labelPageNumber",
                                        Style = "ddo-char-set: 0; text-align: right; font-size: 8.25pt; font-family: Arial; vertical-align: bottom; ",
                                        Text = title,
                                        Top = .04166667f,
                                        Width = 1.0215278f
                                    };

            pageHeader.Controls.Add(pageInfoLabel);

            // A hidden PageCount summary that runs across all pages; SetPageNumber reads its text
            // to build the visible page label.
            var pageNumberTextBox = new TextBox
                                        {
                                            Name = "textCurrentPageNumber",
                                            SummaryType = SummaryType.PageCount,
                                            SummaryRunning = SummaryRunning.All,
                                            Visible = false
                                        };


            pageHeader.Controls.Add(pageNumberTextBox);

            var headerLine = new Line
                                 {
                                     Name = "linePageHeader",
                                     X1 = 0,
                                     Y1 = .22916667f,
                                     X2 = printWidth
                                 };
            // Matching Y values make the rule horizontal, running from 0 to the print width just
            // below the heading.
            headerLine.Y2 = headerLine.Y1;
            headerLine.LineColor = lineColor;
            headerLine.LineWeight = 2;
            headerLine.Name = "linePageHeader";

            pageHeader.Controls.Add(headerLine);
        }

        /// <summary>
        /// Sets a given PageHeader's page number based on data below it
        /// </summary>
        /// <param name="pageHeader">The PageHeader to modify</param>
        private static void SetPageNumber(Section pageHeader)
        {
            var pageNumberLabel = (Label)pageHeader.Controls["labelPageNumber"];
            var pageNumberText = (TextBox)pageHeader.Controls["textCurrentPageNumber"];
            // Formats the counter text into the localized page pattern using the current culture.
            pageNumberLabel.Text = string.Format(CultureInfo.CurrentCulture, Resources.PageAbbreviated_1, pageNumberText.Text);
        }

        private static void SetReportFooterControls(ReportFooter reportFooter, PageOrientation orientation)
        {
            // Landscape gets 10 and every other orientation gets 7.5, so the label spans the
            // printable width.
            float lineWidth = orientation == PageOrientation.Landscape ? 10 : 7.5F;

            reportFooter.Visible = true;
            // PrintAtBottom places the final-page label at the bottom of the last page instead of
            // straight after the data.
            reportFooter.PrintAtBottom = true;

            reportFooter.Height = Math.Max(.2638889f, reportFooter.Height);

            var finalPageLabel = new Label
                                     {
                                         Alignment = GrapeCity.ActiveReports.Drawing.TextAlignment.Center,
                                         Font = new Font("Arial", 10.25f, FontStyle.Bold),
                                         Height = .2083333f,
                                         Name = "finalPageLabel",
                                         Text = Resources.ReportFinalPage,
                                         Top = .04166667f,
                                         VerticalAlignment = GrapeCity.ActiveReports.Drawing.VerticalTextAlignment.Middle,
                                         Width = lineWidth
                                     };

            reportFooter.Controls.Add(finalPageLabel);
        }

        private void SetTemplateControls(string title, SectionReport activeReport, ReportHeader reportHeader, PageOrientation orientiation)
        {
            // Colours the report header rules and the page footer rule; it uses the same category
            // split as DetermineLineColor.
            Color systemColor;
            switch (_reportType)
            {
                case ReportCategory.AssetInventory:
                    systemColor = Color.DarkGreen;
                    break;
                case ReportCategory.PowerStatus:
                    systemColor = Color.FromArgb(0, 192, 0);
                    break;
                default:
                    systemColor = Color.FromArgb(255, 128, 0);
                    break;
            }

            {
                // Page Settings
                PageSettings pageSettings = activeReport.PageSettings;
                // Half-inch margins on all four sides, in the same units as the widths set below.
                pageSettings.Margins.Left = .5F;
                pageSettings.Margins.Right = .5F;
                pageSettings.Margins.Top = .5F;
                pageSettings.Margins.Bottom = .5F;
            }

            // Portrait gets 7.5 and any other orientation 10; every width and rule length below
            // derives from this.
            float printWidth = orientiation == PageOrientation.Portrait ? 7.5F : 10F;
            activeReport.PrintWidth = printWidth;

            {
                // Report Header
                var designTitle = new TextBox
                                      {
                                          Left = 0,
                                          Height = .35972223F,
                                          Name = "lblTemplateHeading",
                                          Text = title,
                                          Style = "color: rgb(0,0,0); text-align: left; font-weight: bold; font-size: 22pt; font-family: Arial; vertical-align: bottom; ",
                                          Top = 0,
                                          Width = printWidth - 2.1458333F
                                      };

                // The title width leaves room for the logo: in portrait, 7.5 - 2.1458333 =
                // 5.3541667, which is where BuildPicture places the logo's left edge.
                reportHeader.Controls.Add(designTitle);

                var designPicture = BuildPicture(printWidth, 2.1458333F);
                reportHeader.Controls.Add(designPicture);

                // Controls are stacked by moving posy past each control's bottom plus a 0.02 gap;
                // here 0 + 0.35972223 + 0.02 = 0.37972223 sets the first rule's Y.
                float posy = designTitle.Location.Y + designTitle.Size.Height + .02F;

                {
                    // Line 1
                    var fancyLine = new Line
                                        {
                                            Name = "TemplateTopLine",
                                            X1 = 0,
                                            Y1 = posy,
                                            X2 = printWidth
                                        };

                    fancyLine.Y2 = fancyLine.Y1;
                    fancyLine.LineColor = systemColor;
                    fancyLine.LineWeight = 2;

                    reportHeader.Controls.Add(fancyLine);

                    // The subtitle row starts just below the first rule.
                    posy = fancyLine.Location.Y + fancyLine.Size.Height + .02F;
                }

                string reportTypeSubtitle;
                switch (_reportType)
                {
                    case ReportCategory.AssetInventory:
                        reportTypeSubtitle = Resources.AssetReport;
                        break;
                    case ReportCategory.PowerStatus:
                        reportTypeSubtitle = Resources.PowerStatusReport;
                        break;
                    default:
                        reportTypeSubtitle = Resources.PatchReport;
                        break;
                }

                // The height expression evaluates to 0.0125 × 25.4 / 1.8288, about 0.1736.
                var designReportType = new Label
                                           {
                                               Height = (float)125 / 10000 * 25.4F / 1.8288F,
                                               Left = 0,
                                               Name = "lblTemplateReportType",
                                               Text = reportTypeSubtitle,
                                               Top = posy,
                                               Width = printWidth
                                           };

                reportHeader.Controls.Add(designReportType);

                designReportType.Style = "text-align: left; font-weight: normal; font-family: Arial; font-size: 8.25pt; vertical-align: bottom; ";

                // Shares the subtitle's row and full width, but with right alignment, so the
                // subtitle reads at the left and the date at the right of the same line.
                var designDateTime = new Label
                                         {
                                             Height = (float)125 / 10000 * 25.4F / 1.8288F,
                                             Left = 0,
                                             MultiLine = true,
                                             Name = "lblTemplateDateTime",
                                             Style = "text-align: right; font-weight: normal; font-family: Arial; font-size: 8.25pt; vertical-align: bottom; ",
                                             Text = string.Format(CultureInfo.CurrentCulture, Resources.ReportDate_1, DateTime.Now.ToGeneralShortDateString()),
                                             Top = posy,
                                             Width = printWidth
                                         };

                reportHeader.Controls.Add(designDateTime);

                // The next position comes from the subtitle label; the date label has the same top
                // and height, so either gives the same value.
                posy = designReportType.Location.Y + designReportType.Size.Height + .02F;

                {

                    var fancyLine2 = new Line
                                         {
                                             Name = "TemplateHeaderLine2",
                                             X1 = 0,
                                             Y1 = posy,
                                             X2 = printWidth
                                         };

                    fancyLine2.Y2 = fancyLine2.Y1;
                    fancyLine2.LineColor = systemColor;
                    fancyLine2.LineWeight = 4;

                    reportHeader.Controls.Add(fancyLine2);
                    // The report header height is set to end 0.02 below the thicker second rule.
                    reportHeader.Height = posy + fancyLine2.Size.Height + .02F;
                }
                // The page header is built here so it uses the same print width and title as the
                // report header.
                SetPageHeaderControls(title, _pageHeader, printWidth);
            }
            {
                // Page Footer
                _pageFooter.Height = Math.Max(.07222222F, _pageFooter.Height);

                var fancyLine = new Line
                                    {
                                        Name = "TemplateFooterLine",
                                        X1 = 0F,
                                        Y1 = .04166667F,
                                        X2 = printWidth
                                    };

                fancyLine.Y2 = fancyLine.Y1;
                fancyLine.LineColor = systemColor;
                fancyLine.LineWeight = 2;

                _pageFooter.Controls.Add(fancyLine);
            }
        }
    }
}
