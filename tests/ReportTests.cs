/*
 * Checks that the report counts each finished test by outcome and reports success only when no
 * started test is pending and none has failed. A fresh report with nothing run counts as not
 * passed.
 */
using PlayFab.UUnit;
using Xunit;

public class ReportTests
{
    [Fact]
    public void Job29_ReportCountsEachOutcomeAndPassesOnlyWhenEveryStartedTestPassedOrSkipped()
    {
        UUnitTestReport report = new UUnitTestReport("Suite");
        Assert.False(report.AllTestsPassed());
        report.TestStarted();
        report.TestStarted();
        report.TestComplete("a", UUnitFinishState.PASSED, 5, null, null);
        Assert.False(report.AllTestsPassed());
        report.TestComplete("b", UUnitFinishState.SKIPPED, 1, "skip", null);
        Assert.True(report.AllTestsPassed());
        report.TestStarted();
        report.TestComplete("c", UUnitFinishState.FAILED, 2, "boom", "trace");
        Assert.False(report.AllTestsPassed());

        TestSuiteReport suite = report.InternalReport;
        Assert.Equal((3, 1, 1, 1), (suite.tests, suite.passed, suite.failures, suite.skipped));
        Assert.Equal(new[] { "a", "b", "c" }, suite.testResults.ConvertAll(r => r.name));
        // The failure text holds the finish state name rather than the message, and the class name
        // is the suite name.
        Assert.Equal("FAILED", suite.testResults[2].failureText);
        Assert.Equal("trace", suite.testResults[2].stacktrace);
        Assert.Equal("Suite", suite.testResults[2].classname);
    }
}
