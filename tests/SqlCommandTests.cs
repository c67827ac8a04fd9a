/*
 * Pins SqlCommand's substitution, timing and log text, and how ExecutionStatistics and
 * DeploymentCommand total runs. Substitution happens only when the text begins with the marker or
 * global substitution was switched on, and password masking applies under the same condition.
 * StartClock and StopClock bracket a run and fill the statistics that the log entries read.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace BrariVan.Deployment.Database.BOM.Tests
{
    public class SqlCommandTests
    {
        /// <summary>
        /// Command text that begins with this line is substituted even without the global flag.
        /// </summary>
        private const string Marker = "-- Runtime Substitution Required";
        private static readonly string nl = Environment.NewLine;

        [Fact]
        public void TextStartingWithTheMarkerIsSubstitutedAndThePasswordErased()
        {
            SqlCommand command = new SqlCommand(Marker + " {0} {1} {2} {3} {4} {5}");

            command.PerformRuntimeSubstitutions("en-US", "_PROD", "secret", "USERS");
            // {0} is left alone, {1} becomes T, and {2} to {5} take the four arguments in order.
            Assert.Equal(Marker + " {0} T en-US _PROD secret USERS", command.CommandText);

            command.ErasePasswordFromRuntimeSubstitutions();
            // Masking replaces only the substituted password with eight asterisks and leaves the
            // other values.
            Assert.Equal(Marker + " {0} T en-US _PROD ******** USERS", command.CommandText);
        }

        [Fact]
        public void GlobalSubstitutionAppliesWithoutTheMarker()
        {
            SqlCommand command = new SqlCommand("create user App{3} password '{4}'");
            command.SetShouldPerformGlobalSubtitution(true);

            command.PerformRuntimeSubstitutions("en-US", "_PROD", "secret", "USERS");
            Assert.Equal("create user App_PROD password 'secret'", command.CommandText);

            command.ErasePasswordFromRuntimeSubstitutions();
            Assert.Equal("create user App_PROD password '********'", command.CommandText);
        }

        [Fact]
        public void WithoutMarkerOrGlobalSubstitutionTheTextIsUnchanged()
        {
            SqlCommand command = new SqlCommand("select '{4}'");
            SqlCommand empty = new SqlCommand(string.Empty);
            empty.SetShouldPerformGlobalSubtitution(true);

            command.PerformRuntimeSubstitutions("en-US", "_PROD", "secret", "USERS");
            command.ErasePasswordFromRuntimeSubstitutions();
            // With global substitution on, empty text stays empty.
            empty.PerformRuntimeSubstitutions("en-US", "_PROD", "secret", "USERS");

            Assert.Equal("select '{4}'", command.CommandText);
            Assert.Equal(string.Empty, empty.CommandText);
        }

        [Fact]
        public void CommandTextStrippedOfParametersRenamesPlaceholdersZeroToTen()
        {
            SqlCommand command = new SqlCommand("a {0} b {10} c {11}");

            // Only {0} through {10} are renamed to CurlyBrace plus the number; {11} is left as it
            // is.
            Assert.Equal("a CurlyBrace0 b CurlyBrace10 c {11}", command.CommandTextStrippedOfParameters);
        }

        [Fact]
        public void ACleanRunLogsTheTextAndOk()
        {
            SqlCommand command = new SqlCommand("select 1");

            command.StartClock();
            DateTime end = command.StopClock(0, 0);

            // StopClock returns the end time it recorded.
            Assert.Equal(end, command.ExecutionStatistics.EndDateTime);
            Assert.True(command.ExecutionStatistics.EndDateTime >= command.ExecutionStatistics.BeginDateTime);
            Assert.Equal(1, command.ExecutionStatistics.CommandCount);
            // A clean run logs the original, unstripped text, then "-- ok" on the next line.
            Assert.Equal("select 1" + nl + "-- ok", command.CreateLogEntry());
        }

        [Fact]
        public void AFailedRunLogsTheStrippedTextAndEachError()
        {
            SqlCommand command = new SqlCommand("select {0}");

            command.StartClock();
            command.AddError("50000", "boom");
            command.AddError("50001", "bang", "details");
            command.StopClock(16, 2);

            // With errors, the text is logged stripped of placeholders, followed by a blank line,
            // the command count, the result code with the error count, and one line per error with
            // its code and message; the second error's details are not logged.
            Assert.Equal("select CurlyBrace0" + nl + nl + "-- CommandCount: 1\r\n-- ResultCode: 16, ErrorCount=2"
                + "\r\n-- Error 0: Code=50000 Mess=boom\r\n-- Error 1: Code=50001 Mess=bang", command.CreateLogEntry());
        }

        [Fact]
        public void StartClockCountsCommandsAndResetsErrors()
        {
            SqlCommand command = new SqlCommand("select 1");

            command.StartClock();
            command.StopClock(16, 3);
            command.StartClock();

            // Each StartClock adds one to CommandCount, and a new start clears the error count
            // left by the previous StopClock.
            Assert.Equal(2, command.ExecutionStatistics.CommandCount);
            Assert.Equal(0, command.ExecutionStatistics.ErrorCount);
        }

        [Fact]
        public void AccumulateTakesEarliestBeginLatestEndSumsAndHighestResult()
        {
            DateTime t0 = new DateTime(2026, 1, 1, 10, 0, 0);
            ExecutionStatistics first = new ExecutionStatistics { BeginDateTime = t0.AddMinutes(1), EndDateTime = t0.AddMinutes(2), CommandCount = 2, ErrorCount = 1, ResultCode = 16 };
            ExecutionStatistics second = new ExecutionStatistics { BeginDateTime = t0, EndDateTime = t0.AddMinutes(1), CommandCount = 3, ResultCode = 4 };
            ExecutionStatistics total = new ExecutionStatistics();

            total.Accumulate(first);
            // Accumulating into empty statistics takes the first run's begin time rather than
            // keeping the default value.
            Assert.Equal(t0.AddMinutes(1), total.BeginDateTime);
            total.Accumulate(second);

            Assert.Equal(t0, total.BeginDateTime);
            Assert.Equal(t0.AddMinutes(2), total.EndDateTime);
            // Elapsed time runs from the earliest begin to the latest end: 2 minutes gives 120
            // seconds.
            Assert.Equal(120, total.ElapsedSeconds);
            Assert.Equal(5, total.CommandCount);
            // Counts add up (2 + 3 commands, 1 + 0 errors) and the result code keeps the higher
            // value, 16 over 4.
            Assert.Equal(1, total.ErrorCount);
            Assert.Equal(16, total.ResultCode);
        }

        [Fact]
        public void LogEntriesTellOkFromErrors()
        {
            ExecutionStatistics clean = new ExecutionStatistics { CommandCount = 1 };
            ExecutionStatistics failed = new ExecutionStatistics { CommandCount = 3, ErrorCount = 1, ResultCode = 16 };
            DateTime t0 = new DateTime(2026, 1, 1);
            failed.BeginDateTime = t0;
            failed.EndDateTime = t0.AddSeconds(90);

            Assert.Equal("-- ok", clean.MinimalLogEntry());
            Assert.Equal("-- ResultCode: 16, ErrorCount=1", failed.MinimalLogEntry());
            // On clean statistics, ErrorLogEntry with null gives "-- ok" between two newlines.
            Assert.Equal(nl + "-- ok" + nl, new ExecutionStatistics().ErrorLogEntry(null));
            Assert.Equal(nl + "-- CommandCount = 1\r\n--ok" + nl, clean.SummaryLogEntry());
            // With errors, the summary adds the result code, the error count and the elapsed
            // seconds to two decimals, so 90 seconds prints 90.00; zero elapsed seconds print as
            // .00, with no leading zero.
            Assert.Equal(nl + "-- CommandCount = 3\r\n-- ResultCode = 16, ErrorCount = 1, Elapsed Secs = 90.00\r\n", failed.SummaryLogEntry());
            Assert.Equal(nl + "-- ResultCode = 0, ErrorCount = 0, Elapsed Secs = .00\r\n", new ExecutionStatistics().SummaryLogEntry());
        }

        [Fact]
        public void ADeploymentCommandAccumulatesStatsAndWrapsItsComments()
        {
            DeploymentCommand command = new DeploymentCommand { BeginCommentBody = "Step 1", EndCommentBody = "Step 1 done" };
            SqlCommand sql = new SqlCommand("select 1");
            command.SqlCommands.Add(sql);
            sql.StartClock();
            sql.StopClock(4, 1);

            // The command's statistics take the SQL command's count, result code and end time.
            command.AccumulateStats(sql.ExecutionStatistics);

            Assert.Equal(1, command.ExecutionStatistics.CommandCount);
            Assert.Equal(4, command.ExecutionStatistics.ResultCode);
            Assert.Equal(sql.ExecutionStatistics.EndDateTime, command.ExecutionStatistics.EndDateTime);
            Assert.Equal("/* Step 1 */", command.CreateBeginLogEntry());
            Assert.Equal("/* Step 1 done */", command.CreateEndLogEntry());
        }
    }
}
