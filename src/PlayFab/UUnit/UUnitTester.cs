/*
 * Builds the report for one test class. The constructor stores the class name and start time,
 * TestStarted counts a test, and TestComplete records each outcome, adds it to the passed, failed
 * or skipped tally and updates the elapsed time. AllTestsPassed judges the run from those tallies,
 * and UUnitTestAttribute marks methods as tests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.UUnit
{
    public class UUnitTestReport
    {
        public readonly TestSuiteReport InternalReport = new TestSuiteReport();
        public UUnitTestReport(string classname)
        {
            InternalReport.name = classname;
            InternalReport.timestamp = DateTime.UtcNow;
        }
        public void TestStarted()
        {
            InternalReport.tests += 1;
        }
        public void TestComplete(string testName, UUnitFinishState finishState, long stopwatchMs, string message, string stacktrace)
        {
            var testResult = new TestCaseReport()
            {
                message = message,
                stacktrace = stacktrace,
                classname = InternalReport.name,
                failureText = finishState.ToString(),
                finishState = finishState,
                name = testName,
                time = TimeSpan.FromMilliseconds(stopwatchMs)
            };
            // testResults starts null and is created when the first test completes.
            if (InternalReport.testResults == null)
                InternalReport.testResults = new List<TestCaseReport>();
            InternalReport.testResults.Add(testResult);

            switch (finishState)
            {
                case UUnitFinishState.PASSED:
                    InternalReport.passed++;
                    break;
                case UUnitFinishState.FAILED:
                    InternalReport.failures++;
                    break;
                case UUnitFinishState.SKIPPED:
                    InternalReport.skipped++;
                    break;
                // Any other finish state is listed in testResults but counted in no tally.
                default:
                    break;
            }
            // The elapsed time is overwritten on each completion, so it ends as the time up to the
            // last one.
            InternalReport.time = DateTime.UtcNow - InternalReport.timestamp;
        }
        public bool AllTestsPassed()
        {
            // For example, 3 started, 2 passed, 1 skipped and 0 failures gives true. Zero tests
            // gives false, and a started test that never completes makes the sum fall short.
            return InternalReport.tests > 0 && InternalReport.tests == InternalReport.passed + InternalReport.skipped && InternalReport.failures == 0;
        }
    }

    public class TestSuiteReport
    {
        public List<TestCaseReport> testResults;
        public String name;
        public Int32 tests;
        public Int32 failures;
        public Int32 errors;
        public Int32 skipped;
        public TimeSpan time;
        public DateTime timestamp;
        public Dictionary<string, string> properties;
        public Int32 passed;
    }
    public class TestCaseReport
    {
        public String classname;
        public String name;
        public TimeSpan time;
        public String message;
        public String failureText;
        public UUnitFinishState finishState;
        public String stacktrace;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class UUnitTestAttribute : Attribute
    {
    }
}
