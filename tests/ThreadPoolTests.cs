/*
 * Runs LDAPThreadPool against the test directory with tasks that record how they were called. A
 * pool of two workers is expected to run each of three tasks once and to tell the first task on
 * each connection that it is first. Its states are expected to pass Initializing, Working,
 * Deinitializing and Created in that order, and it should refuse tasks after Close. A pool that
 * cannot connect, or whose task throws, is expected to enter Error and keep the exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Linq;
using System.Threading;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class ThreadPoolTests
    {
        private readonly StringWriter m_log = new StringWriter();

        /// <summary>
        /// Reads the root DSE's naming contexts through the connection it is given.
        /// </summary>
        private class RootDSETask : ILDAPTask
        {
            /// <summary>
            /// Each run records the connection, the execution info and the naming context it read.
            /// All tasks of a test share this queue, and several workers may write to it at once.
            /// </summary>
            public readonly ConcurrentQueue<(LdapConnection, ExecutionInfos, string)> Runs;
            /// <summary>
            /// Signalled once per run, so the test can wait until every task has finished.
            /// </summary>
            public readonly CountdownEvent Done;

            public RootDSETask(ConcurrentQueue<(LdapConnection, ExecutionInfos, string)> a_runs, CountdownEvent a_done)
            {
                Runs = a_runs;
                Done = a_done;
            }

            public void Execute(LdapConnection connection, ExecutionInfos executionInfo)
            {
                // A base search with a null DN reads the root DSE; the first value of
                // namingContexts in the first entry is taken.
                var response = (SearchResponse)connection.SendRequest(new SearchRequest(null, "(objectClass=*)", SearchScope.Base, "namingContexts"));
                Runs.Enqueue((connection, executionInfo, (string)response.Entries[0].Attributes["namingContexts"][0]));
                Done.Signal();
            }

            public void CancelOperation()
            {
            }
        }

        private class FailingTask : ILDAPTask
        {
            /// <summary>
            /// Kept in a field so the test can check that the pool stores this very instance.
            /// </summary>
            public readonly Exception Failure = new InvalidOperationException("task failed");

            public void Execute(LdapConnection connection, ExecutionInfos executionInfo)
            {
                throw Failure;
            }

            public void CancelOperation()
            {
            }
        }

        [Fact]
        public void Pool_RunsEachTaskOnceOnAWorkersBoundConnection()
        {
            var states = new List<LDAPThreadPoolStates>();
            var pool = new LDAPThreadPool(2, TestDirectory.Logger(m_log));
            pool.OnThreadPoolStateChanged += a_state => states.Add(a_state);
            pool.Init(TestDirectory.Config(), TestDirectory.AdapterName);

            var runs = new ConcurrentQueue<(LdapConnection, ExecutionInfos, string)>();
            // One count per task, so Wait below returns true only after all three tasks have
            // signalled.
            var done = new CountdownEvent(3);
            for (int i = 0; i < 3; i++)
                Assert.True(pool.AddTask(new RootDSETask(runs, done)));
            Assert.True(done.Wait(10000));
            pool.Close();

            Assert.Equal(3, runs.Count);
            Assert.All(runs, a_run => Assert.Equal(TestDirectory.Suffix, a_run.Item3));
            // Each connection's first task is told so.
            var byConnection = runs.GroupBy(a_run => a_run.Item1).ToList();
            // One worker may take all three tasks, so one or two distinct connections are
            // possible.
            Assert.InRange(byConnection.Count, 1, 2);
            // For a group of three runs this expects First, FurtherExecution, FurtherExecution.
            // Runs on one connection are queued in the order they ran.
            Assert.All(byConnection, a_group => Assert.Equal(
                new[] { ExecutionInfos.First }.Concat(Enumerable.Repeat(ExecutionInfos.FurtherExecution, a_group.Count() - 1)),
                a_group.Select(a_run => a_run.Item2)));

            // The handler is attached before Init, so the whole life cycle is seen, and Close
            // brings the pool back to Created.
            Assert.Equal(new[] { LDAPThreadPoolStates.Initializing, LDAPThreadPoolStates.Working,
                                 LDAPThreadPoolStates.Deinitializing, LDAPThreadPoolStates.Created }, states);
            // After Close the pool takes no more tasks.
            Assert.False(pool.AddTask(new RootDSETask(runs, done)));
        }

        [Fact]
        public void Pool_GoesToErrorWhenItCannotConnectOrATaskFails()
        {
            var closed = new ConfigParamsImpl { Host = "127.0.0.1", Port = TestDirectory.ClosedPort() };
            var pool = new LDAPThreadPool(2, TestDirectory.Logger(m_log));
            pool.Init(closed, TestDirectory.AdapterName);
            // Init does not throw when the bind fails; the pool records the failure in State and
            // OccuredException instead.
            Assert.Equal(LDAPThreadPoolStates.Error, pool.State);
            Assert.IsType<VDAdapterLDAPBindException>(pool.OccuredException);
            Assert.False(pool.AddTask(new FailingTask()));
            pool.Close();

            var errors = new BlockingCollection<LDAPThreadPoolStates>();
            pool = new LDAPThreadPool(1, TestDirectory.Logger(m_log));
            pool.Init(TestDirectory.Config(), TestDirectory.AdapterName);
            // This handler is attached after Init, so the first state change it sees is expected
            // to be the Error caused by the failing task.
            pool.OnThreadPoolStateChanged += a_state => errors.Add(a_state);
            var task = new FailingTask();
            Assert.True(pool.AddTask(task));
            Assert.True(errors.TryTake(out var state, 10000));
            Assert.Equal(LDAPThreadPoolStates.Error, state);
            // The pool keeps the exact exception the task threw, not a wrapper around it.
            Assert.Same(task.Failure, pool.OccuredException);
            pool.Close();
        }
    }
}
