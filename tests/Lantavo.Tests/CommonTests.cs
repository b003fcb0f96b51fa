/*
 * Runs xUnit facts against the shared utilities: a bounded blocking byte stream, a counting
 * semaphore, a reader/writer lock helper, a background worker and a task execution helper. Most
 * tests drive the object from a second task or thread and check its counters or results from the
 * test thread. Every cross-thread wait is bounded by Patience, so a stuck object fails an
 * assertion instead of hanging the run. The tests share no state besides that constant.
 */
using De.Lantavo.Common;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// The utilities of De.Lantavo.Common (sliding stream, semaphore, reader/writer lock helper,
    /// background worker, task execution helper).
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Upper bound for every wait below; a wait that returns false at this bound fails its
        /// assertion.
        /// </summary>
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

        [Fact]
        public void SlidingStream_PassesWritesToTheReaderInOrderUntilAnEmptyWrite()
        {
            using var stream = new LantavoSlidingStream();
            var writer = Task.Run(() =>
            {
                stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                // Offset 1 and count 4 skip the leading 9, so only 4, 5, 6, 7 reach the reader,
                // which checks that offset and count are honoured.
                stream.Write(new byte[] { 9, 4, 5, 6, 7 }, 1, 4);
                // The empty write marks the end: the loop below stops on a 0 return, and the last
                // assertion checks that further reads keep returning 0.
                stream.Write(null, 0, 0);
            });
            stream.Flush();

            var received = new List<byte>();
            var buffer = new byte[5];
            int read;
            while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                received.AddRange(buffer.Take(read));
            }

            Assert.True(writer.Wait(Patience));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7 }, received);
            Assert.Equal(0, stream.Read(buffer, 0, buffer.Length));
        }

        [Fact]
        public void SlidingStream_FullBufferBlocksWritersAndEmptyBufferTimesOutReaders()
        {
            // Capacity 4 with 50 ms timeouts: the test expects a read on an empty stream to return
            // 0 after the timeout, while a write into a full one throws TimeoutException.
            using var stream = new LantavoSlidingStream(4) { ReadTimeout = 50, WriteTimeout = 50 };
            var buffer = new byte[4];

            Assert.Equal(0, stream.Read(buffer, 0, 4));

            stream.Write(new byte[] { 1, 2, 3, 4 }, 0, 4);
            Assert.Throws<TimeoutException>(() => stream.Write(new byte[] { 5 }, 0, 1));
            Assert.Equal(4, stream.Length);
            // A single write of 5 bytes can never fit a capacity of 4, so it is expected to fail
            // at once with ArgumentException rather than wait.
            Assert.Throws<ArgumentException>(() => stream.Write(new byte[5], 0, 5));

            // Reading 2 of 1, 2, 3, 4 frees room for one byte; after writing 5 the content is 3,
            // 4, 5, so a read of up to 4 returns 3.
            Assert.Equal(2, stream.Read(buffer, 0, 2));
            stream.Write(new byte[] { 5 }, 0, 1);
            Assert.Equal(3, stream.Read(buffer, 0, 4));
            Assert.Equal(new byte[] { 3, 4, 5 }, buffer.Take(3));
        }

        [Fact]
        public void SemaphoreSlim_CountsEnteredAndWaitingRequestsAndReportsTheEnd()
        {
            using var semaphore = new LantavoSemaphoreSlim(1, false);
            var ended = 0;
            semaphore.NoLongerOccupied += (s, e) => ended++;

            Assert.Equal(0, semaphore.EnteredCount);
            semaphore.Wait();
            Assert.Equal(1, semaphore.EnteredCount);
            Assert.Equal(0, semaphore.WaitingCount);

            var waiter = Task.Run(() => semaphore.Wait(Patience));
            // OccupyingCount covers entered plus waiting callers, 1 + 1 = 2 here; polling it is
            // how the test knows the second task is blocked.
            Assert.True(SpinWait.SpinUntil(() => semaphore.OccupyingCount == 2, Patience));
            Assert.Equal(1, semaphore.EnteredCount);
            Assert.Equal(1, semaphore.WaitingCount);

            // Release hands the slot straight to the waiter, so EnteredCount stays 1 and
            // NoLongerOccupied has not fired yet.
            semaphore.Release();
            Assert.True(waiter.Result);
            Assert.Equal(1, semaphore.EnteredCount);
            Assert.Equal(0, semaphore.WaitingCount);
            Assert.Equal(0, ended);

            semaphore.Release();
            Assert.Equal(0, semaphore.OccupyingCount);
            Assert.Equal(1, ended);
        }

        [Fact]
        public void SemaphoreSlim_TimedOutWaitIsNotCountedAndLastReleaseCanDispose()
        {
            var semaphore = new LantavoSemaphoreSlim(1, 1) { DisposeWhenNoLongerOccupied = true };
            semaphore.Wait();
            // A timed-out wait leaves OccupyingCount at 1, so the failed caller is counted neither
            // as entered nor as waiting.
            Assert.False(semaphore.Wait(10));
            Assert.Equal(1, semaphore.OccupyingCount);
            Assert.Throws<SemaphoreFullException>(() => semaphore.Release(2));

            // Last release with DisposeWhenNoLongerOccupied set disposes the semaphore, which the
            // next Wait shows by throwing.
            semaphore.Release();
            Assert.Throws<ObjectDisposedException>(() => semaphore.Wait(0));

            using var belowTheMaximum = new LantavoSemaphoreSlim(1, 3);
            // Initial count 1 of maximum 3 leaves two slots taken from the start, yet the test
            // expects them not to count as entered.
            Assert.Equal(0, belowTheMaximum.EnteredCount);
        }

        [Fact]
        public void ReaderWriterLockHelper_UpgradesDowngradesAndLeavesTheHeldMode()
        {
            var rwLock = new ReaderWriterLockSlim();
            using (var holder = new LantavoReaderWriterLockSlimHolder(rwLock))
            {
                using (var wrapper = holder.EnteredLockWrapper(LantavoReaderWriterLockSlimMode.Upgradeable))
                {
                    // After Upgrade only the write lock is held, so there is no upgradeable lock
                    // left to downgrade.
                    wrapper.Upgrade();
                    Assert.True(rwLock.IsWriteLockHeld);
                    Assert.False(rwLock.IsUpgradeableReadLockHeld);
                    Assert.Throws<InvalidOperationException>(() => wrapper.Downgrade());
                }
                Assert.False(rwLock.IsWriteLockHeld);

                using (var wrapper = holder.EnteredLockWrapper(LantavoReaderWriterLockSlimMode.Upgradeable))
                {
                    // Downgrade from upgradeable leaves a plain read lock, which disposing the
                    // wrapper then exits.
                    wrapper.Downgrade();
                    Assert.True(rwLock.IsReadLockHeld);
                    Assert.False(rwLock.IsUpgradeableReadLockHeld);
                }
                Assert.Equal(0, rwLock.CurrentReadCount);

                var wrapperToExit = new LantavoReaderWriterLockSlimWrapper(rwLock, LantavoReaderWriterLockSlimMode.Write);
                wrapperToExit.Enter();
                // The thread already holds the write lock through another wrapper; a default
                // ReaderWriterLockSlim forbids recursion, so entering read throws.
                Assert.Throws<LockRecursionException>(() => holder.EnteredLockWrapper(LantavoReaderWriterLockSlimMode.Read).Dispose());
                wrapperToExit.Exit();
                Assert.False(rwLock.IsWriteLockHeld);
            }

            // A borrowed lock stays usable after its holder is disposed; an own lock does not.
            rwLock.EnterReadLock();
            rwLock.ExitReadLock();
            var ownHolder = new LantavoReaderWriterLockSlimHolder();
            ownHolder.Dispose();
            Assert.Throws<ObjectDisposedException>(() => ownHolder.EnteredLockWrapper(LantavoReaderWriterLockSlimMode.Read));
        }

        [Fact]
        public void BackgroundWorker_HandsResultCancellationAndErrorToTheEffectHandler()
        {
            var effects = new System.Collections.Concurrent.BlockingCollection<LantavoBackgroundWorkerEffect<int, int>>();
            using var started = new ManualResetEventSlim();
            // The argument picks the path: negative throws, zero waits for cancellation, positive
            // provides twice the argument. Effects go into a blocking collection so the test can
            // take each with a timeout.
            var worker = new LantavoBackgroundWorker<int, int>(
                p =>
                {
                    if (p.Argument < 0)
                    {
                        throw new InvalidOperationException("negative");
                    }
                    if (p.Argument == 0)
                    {
                        started.Set();
                        // Polls the cancellation flag until RequestCancellation sets it, then
                        // reports it handled so the effect shows both flags.
                        SpinWait.SpinUntil(p.IsCancellationRequested, Patience);
                        p.CancellationProcessed();
                        return;
                    }
                    p.ProvideResult(p.Argument * 2);
                },
                effects.Add);

            worker.StartOperation(21);
            Assert.True(effects.TryTake(out var effect, Patience));
            Assert.Equal(42, effect.Result);
            Assert.True(effect.IsResultProvided);
            Assert.Null(effect.Exception);

            worker.StartOperation(0);
            Assert.True(started.Wait(Patience));
            Assert.True(worker.IsRunning);
            Assert.Throws<InvalidOperationException>(() => worker.StartOperation(1));
            worker.RequestCancellation();
            Assert.True(effects.TryTake(out effect, Patience));
            Assert.True(effect.IsCancellationRequested);
            Assert.True(effect.IsCancellationProcessed);
            Assert.False(effect.IsResultProvided);

            worker.StartOperation(-1);
            Assert.True(effects.TryTake(out effect, Patience));
            // The exception thrown inside the operation reaches the effect handler rather than the
            // caller of StartOperation.
            Assert.IsType<InvalidOperationException>(effect.Exception);
            Assert.False(worker.IsRunning);
        }

        [Fact]
        public async Task TaskExecutionHelper_MergesCallsDuringARunIntoOneFollowUpRun()
        {
            var runs = 0;
            // Asynchronous continuations keep SetResult from resuming the blocked worker inline on
            // the test thread.
            var gate = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var helper = new LantavoTaskExecutionHelper("test").SetWorker(async () =>
            {
                // Only the first run waits on the gate; later runs finish at once, so runs counts
                // executions.
                if (Interlocked.Increment(ref runs) == 1)
                {
                    await gate.Task;
                }
            });

            var first = helper.RunAsync();
            Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref runs) == 1, Patience));
            // Calls made while a run is active share one follow-up task, so the three calls add
            // one run and runs ends at 2, not 4.
            var followUps = new[] { helper.RunAsync(), helper.RunAsync(), helper.RunAsync() };
            Assert.Same(followUps[0], followUps[1]);
            Assert.Same(followUps[0], followUps[2]);

            gate.SetResult(true);
            await first.WaitAsync(Patience);
            await followUps[0].WaitAsync(Patience);
            Assert.Equal(2, runs);

            await helper.RunAsync().WaitAsync(Patience);
            Assert.Equal(3, runs);

            // A throwing worker fails the returned task; the next call with a working worker
            // completes, so a failure does not block later runs.
            helper.SetWorker(() => throw new InvalidOperationException("worker failed"));
            await Assert.ThrowsAsync<InvalidOperationException>(() => helper.RunAsync().WaitAsync(Patience));
            helper.SetWorker(() => Task.CompletedTask);
            await helper.RunAsync().WaitAsync(Patience);
        }
    }
}
