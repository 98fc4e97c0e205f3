/*
 * Pairs an assessment file with the conditions a check applies to it: whether the file is
 * required, whether it must be absent, and which version is expected. Instances are built only
 * inside this assembly and do not change after construction.
 */
using System;

namespace MELRERO.Data.CatalogData.Assessment
{
    public sealed class FileTest
    {
        private readonly AssessmentFile _assessmentFile;

        private readonly string _expectedVersion;

        private readonly Boolean _mustNotExist;

        private readonly Boolean _required;

        internal FileTest(AssessmentFile assessmentFile, Boolean required, Boolean mustNotExist, string expectedVersion)
        {
            _assessmentFile = assessmentFile;
            _required = required;
            _mustNotExist = mustNotExist;
            _expectedVersion = expectedVersion;
        }

        public AssessmentFile AssessmentFile => _assessmentFile;

        public string ExpectedVersion => _expectedVersion;

        public Boolean MustNotExist => _mustNotExist;

        public Boolean Required => _required;
    }
}
