/*
 * Immutable record of one named test's outcome and its details text. ToString gives a one-line
 * localized summary of the name and outcome, without the details.
 */
using System.Globalization;

namespace MELRERO.CA
{
    public sealed class ValidationResult
    {
        /// <summary>
        /// Initializes an instance of the ValidationResult class.
        /// </summary>
        public ValidationResult(TestResult result, string testName, string details)
        {
            _testResult = result;
            _testName = testName;
            _details = details;
        }

        public string Details
        {
            get { return _details; }
        }

        public string TestName
        {
            get { return _testName; }
        }

        public TestResult TestResult
        {
            get { return _testResult; }
        }

        public override string ToString()
        {
            string Result;
            switch (_testResult)
            {
                case TestResult.Pass:
                    Result = Properties.Resources.Passed; break;
                case TestResult.Warning:
                    Result = Properties.Resources.Warning; break;
                // Fail and any other value outside Pass and Warning fall through to the failed
                // text.
                default:
                    Result = Properties.Resources.Failed; break;
            }

            // Produces "[<test name>] ==> <localized result>", using the current culture.
            return string.Format(CultureInfo.CurrentCulture, "[{0}] ==> {1}", _testName, Result);
        }
        #region Private Members

        private readonly string _details;
        private readonly string _testName;
        private readonly TestResult _testResult;
        #endregion
    }
}
