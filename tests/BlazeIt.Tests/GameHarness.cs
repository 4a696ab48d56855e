/*
 * Runs the real game on a background thread for xUnit tests, and lets test code act on it only
 * between fixed 1/60-second updates. TestGame runs eight fixed steps per real frame and calls
 * AfterUpdate after each one. AfterUpdate logs menu state changes and settles the waiters that
 * test threads queued through Until. Get, Do, Wait, Press and the walks through the menus are all
 * built on Until, and Peek reads or writes the game's private fields by reflection. One
 * GameHarness serves the "Game" collection, and JobOrderer fixes which jobs run first and last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BlazeIt;
using Microsoft.Xna.Framework;
using VirtualGamePad;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlazeIt.Tests
{
    // The real Game1, run on its own thread; each real frame runs several updates of 1/60 s,
    // and the test's steps run between them, on the game's thread.
    public sealed class TestGame : Game1
    {
        private readonly GameHarness harness_;
        private TimeSpan total_;

        public TestGame(GameHarness harness)
        {
            harness_ = harness;
            // With the fixed time step off, Update runs once per real frame, and the loop below
            // supplies the game time itself.
            IsFixedTimeStep = false;
        }

        protected override void Update(GameTime gameTime)
        {
            // Pads attach on the first Update, once the game has SDL running; later calls find
            // Pads already set.
            harness_.AttachPads();
            for (int i = 0; i < GameHarness.UpdatesPerFrame; i++)
            {
                // Every step is exactly 1/60 s of game time, however long the real frame took, so
                // each drawn frame advances the game by 8/60 s, about 0.133 s.
                TimeSpan step = TimeSpan.FromSeconds(1.0 / 60.0);
                total_ += step;
                base.Update(new GameTime(total_, step));
                harness_.AfterUpdate();
            }
        }

        // SDL applies the pads' state between two draws.
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // Frame counts draws; Pulse and Defend use it to keep a button state for at least one
            // draw.
            harness_.Frame++;
        }
    }

    public sealed class GameHarness : IDisposable
    {
        /// <summary>
        /// One queued test step. Done is polled after each update, Deadline is in the harness's
        /// game-time seconds, and Result wakes the test thread.
        /// </summary>
        private class Waiter
        {
            public Func<bool> Done;
            public double Deadline;
            public string What;
            /// <summary>
            /// Asynchronous continuations keep test code from running inline on the game thread
            /// when the game thread completes the task.
            /// </summary>
            public TaskCompletionSource<bool> Result = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        private readonly object lock_ = new object();
        private readonly List<Waiter> waiters_ = new List<Waiter>();
        private readonly Thread thread_;
        /// <summary>
        /// Set by the first AfterUpdate, or when the game thread ends, so the constructor wakes
        /// either way.
        /// </summary>
        private readonly ManualResetEventSlim started_ = new ManualResetEventSlim();
        private Exception failure_;
        private bool ended_;

        public const int UpdatesPerFrame = 8;
        public TestGame Game;
        public VirtualController[] Pads;
        public string DataFolder;
        public int Frame;
        public double Time;
        internal readonly List<KeyValuePair<MenuState, double>> States = new List<KeyValuePair<MenuState, double>>();

        public GameHarness()
        {
            // One folder per process, emptied first so files from an earlier run with the same
            // process id do not carry over.
            DataFolder = Path.Combine(Path.GetTempPath(), "blazeit-tests-" + Environment.ProcessId);
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            // Relative file paths then resolve against the folder holding the test binaries.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            thread_ = new Thread(() =>
            {
                try
                {
                    Game = new TestGame(this);
                    Game.Run();
                }
                catch (Exception e)
                {
                    failure_ = e;
                }
                // Whether Run returned or threw, every queued waiter fails, and later Until calls
                // throw, so no test waits on a stopped game.
                lock (lock_)
                {
                    ended_ = true;
                    foreach (Waiter waiter in waiters_)
                    {
                        waiter.Result.TrySetException(new InvalidOperationException("the game ended: " + failure_, failure_));
                    }
                    waiters_.Clear();
                }
                started_.Set();
            });
            thread_.Start();
            // Allows up to 60 real seconds for the first update. A game that ended with an
            // exception also lands here.
            if (!started_.Wait(TimeSpan.FromSeconds(60)) || failure_ != null)
            {
                throw new InvalidOperationException("the game did not start", failure_);
            }
        }

        public bool Ended
        {
            get { lock (lock_) { return ended_; } }
        }

        internal void AttachPads()
        {
            if (Pads == null)
            {
                Pads = new VirtualController[4];
                for (int i = 0; i < Pads.Length; i++)
                {
                    Pads[i] = VirtualController.Attach();
                }
            }
        }

        internal void AfterUpdate()
        {
            // Game time, 1/60 s per update, unrelated to real time.
            Time += 1.0 / 60.0;
            MenuState state = State;
            // Logs changes only, each with the game time it first showed: MAIN, MAIN, GAME gives
            // two entries.
            if (States.Count == 0 || States[States.Count - 1].Key != state)
            {
                States.Add(new KeyValuePair<MenuState, double>(state, Time));
            }
            started_.Set();

            lock (lock_)
            {
                // Walks backwards so RemoveAt does not shift waiters that have not been checked
                // yet.
                for (int i = waiters_.Count - 1; i >= 0; i--)
                {
                    Waiter waiter = waiters_[i];
                    try
                    {
                        // Done is checked before the deadline, so a step that succeeds on the last
                        // update still passes. A Done that throws fails only its own waiter.
                        if (waiter.Done())
                        {
                            waiter.Result.TrySetResult(true);
                        }
                        else if (Time > waiter.Deadline)
                        {
                            waiter.Result.TrySetException(new TimeoutException("timed out waiting for " + waiter.What));
                        }
                    }
                    catch (Exception e)
                    {
                        waiter.Result.TrySetException(e);
                    }
                    if (waiter.Result.Task.IsCompleted)
                    {
                        waiters_.RemoveAt(i);
                    }
                }
            }
        }

        public void Dispose()
        {
            if (!Ended)
            {
                // Exit is called from the game's thread, because steps run there.
                Until(() => { Game.Exit(); return true; }, 1, "exit");
            }
            thread_.Join(TimeSpan.FromSeconds(30));
        }

        // Runs done after each update, on the game's thread, until it answers true within the game time given.
        public void Until(Func<bool> done, double seconds, string what)
        {
            Waiter waiter = new Waiter();
            waiter.Done = done;
            waiter.What = what;
            lock (lock_)
            {
                if (ended_)
                {
                    throw new InvalidOperationException("the game ended: " + failure_, failure_);
                }
                // The deadline counts game time, so a slow machine does not fail a wait whose game
                // time has not yet passed.
                waiter.Deadline = Time + seconds;
                waiters_.Add(waiter);
            }
            // Real-time guard of 60 s plus twice the game-time budget (70 s for 5 s). It fires
            // only if updates stop coming.
            if (!((IAsyncResult)waiter.Result.Task).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60 + seconds * 2)))
            {
                throw new TimeoutException("the game stopped updating while waiting for " + what);
            }
            // Rethrows a timeout, or the step's own exception, on the test thread.
            waiter.Result.Task.GetAwaiter().GetResult();
        }

        public T Get<T>(Func<T> get)
        {
            T value = default(T);
            // The step finishes on its first check, so one second of game time is ample.
            Until(() => { value = get(); return true; }, 1, "a step");
            return value;
        }

        public void Do(Action action)
        {
            Until(() => { action(); return true; }, 1, "a step");
        }

        public void Wait(double seconds)
        {
            // Reads Time on the game thread, so end counts from the game's current time; the wait
            // allows one second of slack.
            double end = Get(() => Time) + seconds;
            Until(() => Time >= end, seconds + 1, seconds + " s");
        }

        // Down for one frame, then up; pad is 0..3.
        public void Press(int pad, string button)
        {
            Pulse(down => Pads[pad].SetButton(button, down), "press " + button);
        }

        public void Press(string button)
        {
            Press(0, button);
        }

        // The right trigger, pulled for one frame.
        public void Fire()
        {
            // false selects the right trigger, axis 5; it goes to 1 for the shot and back to 0.
            Pulse(down => Pads[0].SetTrigger(false, down ? 1 : 0), "a shot");
        }

        /// <summary>
        /// On the first check, stage 0 sets the button down. After a draw, stage 1 sets it up. The
        /// step ends after one more draw, so both states are applied by SDL between draws before
        /// the step returns.
        /// </summary>
        private void Pulse(Action<bool> set, string what)
        {
            int stage = 0;
            int frame = 0;
            Until(() =>
            {
                if (stage == 0 || (stage == 1 && Frame > frame))
                {
                    set(stage == 0);
                    stage++;
                    frame = Frame;
                }
                return stage == 2 && Frame > frame;
            }, 5, what);
        }

        internal void WaitState(MenuState state, double seconds)
        {
            Until(() => State == state, seconds, state.ToString());
        }

        // Moves the selection of a menu to index, then presses A.
        internal void Choose(Menu menu, int index)
        {
            // Assumes each D-pad press moves the selection by one without wrapping: going from 0
            // to 2 takes two DPadDown presses, then A.
            int selection = Get(() => Peek.Get<int>(menu, "selectionIndex_"));
            for (; selection < index; selection++)
            {
                Press("DPadDown");
            }
            for (; selection > index; selection--)
            {
                Press("DPadUp");
            }
            Press("A");
        }

        // From a wave, pauses and quits to the main menu.
        public void QuitToMain()
        {
            WaitState(MenuState.GAME, 10);
            Press("Start");
            WaitState(MenuState.PAUSE, 1);
            Choose(Get(() => Peek.Get<PauseMenu>(Manager, "pauseMenu_")), 1);
            WaitState(MenuState.MAIN, 1);
        }

        // Brings the game to the main menu: from PRESS START, or from wherever a failed test left it.
        public void ToMain()
        {
            MenuState state = Get(() => State);
            if (state == MenuState.START)
            {
                Press("Start");
            }
            else if (state != MenuState.MAIN)
            {
                // Forces the state by writing Manager's state_ field directly, skipping whatever
                // the menus would do on the way.
                Do(() => Peek.Set(Manager, "state_", MenuState.MAIN));
            }
            // Returns every pad's A, B, X, Y, Start and D-pad buttons, its left stick and both
            // triggers to rest, so a test does not inherit inputs held by an earlier one.
            Do(() =>
            {
                foreach (VirtualController pad in Pads)
                {
                    foreach (string button in new[] { "A", "B", "X", "Y", "Start", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" })
                    {
                        pad.SetButton(button, false);
                    }
                    pad.SetStick(true, 0, 0);
                    pad.SetTrigger(true, 0);
                    pad.SetTrigger(false, 0);
                }
            });
            WaitState(MenuState.MAIN, 2);
        }

        public void StartCampaignLoading()
        {
            Choose(Get(() => Peek.Get<MainMenu>(Manager, "mainMenu_")), 0);
            WaitState(MenuState.MODE, 1);
            Choose(Get(() => Peek.Get<ModeMenu>(Manager, "modeMenu_")), 0);
            WaitState(MenuState.LOADING, 1);
        }

        public void StartCampaign()
        {
            StartCampaignLoading();
            WaitState(MenuState.GAME, 5);
        }

        public void Frames(int count)
        {
            // Counts draws, not updates. Ten seconds of game time at 8/60 s per frame allows 75
            // frames.
            int end = Get(() => Frame) + count;
            Until(() => Frame >= end, 10, count + " frames");
        }

        // Each joined pad aims at an enemy that stands at the wall and shoots it, until done answers true.
        public void Defend(Func<bool> done, double seconds, string what)
        {
            // The per-pad trigger state flips at most once per drawn frame, so each shot is a pull
            // followed by a release that SDL both sees.
            bool[] triggers = new bool[4];
            int[] triggerFrames = new int[4];
            Until(() =>
            {
                if (done())
                {
                    // Once done, all four pads let go of the left stick and both triggers.
                    for (int p = 0; p < 4; p++)
                    {
                        Pads[p].SetStick(true, 0, 0);
                        Pads[p].SetTrigger(false, 0);
                        Pads[p].SetTrigger(true, 0);
                    }
                    return true;
                }
                // Targets are enemies that are not yet marked and whose private state is
                // ATTACKING.
                List<Enemy> targets = Peek.Get<EnemyManager>(Scene, "enemyManager_").Enemies
                    .Where(e => !e.IsMarked && Peek.Get<EnemyState>(e, "state_") == EnemyState.ATTACKING).ToList();
                for (int p = 0; p < NumPlayers; p++)
                {
                    if (targets.Count == 0)
                    {
                        Pads[p].SetStick(true, 0, 0);
                        Pads[p].SetTrigger(false, 0);
                        continue;
                    }
                    // Players spread over targets by p modulo the count: three players and two
                    // targets aim at targets 0, 1 and 0.
                    Enemy target = targets[p % targets.Count];
                    Vector2 aim = target.Position + Peek.Get<CollisionBody>(target, "collisionBody_").GetCenter();
                    Vector2 delta = aim - ReticlePosition(p);
                    // Within 5 pixels the stick rests and the trigger toggles, firing.
                    if (delta.Length() < 5)
                    {
                        Pads[p].SetStick(true, 0, 0);
                        if (triggerFrames[p] != Frame)
                        {
                            triggerFrames[p] = Frame;
                            triggers[p] = !triggers[p];
                            Pads[p].SetTrigger(false, triggers[p] ? 1 : 0);
                        }
                    }
                    else
                    {
                        // Full-stick travel per drawn frame, taking 400 pixels a second over the
                        // eight updates: about 53.3 pixels.
                        float move = 400.0f / 60.0f * UpdatesPerFrame;
                        // Half the gap over that travel, capped at 1 and then mapped into 0.25..1.
                        // A 40-pixel gap gives 0.375, then 0.53; the floor of 0.25 keeps a small
                        // gap from stalling.
                        float x = Math.Min(1.0f, Math.Abs(delta.X) * 0.5f / move);
                        float y = Math.Min(1.0f, Math.Abs(delta.Y) * 0.5f / move);
                        // Y is negated because screen y grows downward while the stick's up is
                        // positive.
                        Pads[p].SetStick(true, Math.Sign(delta.X) * (x == 0 ? 0 : 0.25f + 0.75f * x),
                            -Math.Sign(delta.Y) * (y == 0 ? 0 : 0.25f + 0.75f * y));
                    }
                }
                return false;
            }, seconds, what);
        }

        // The reticle of player p, where it aims.
        public Vector2 ReticlePosition(int p)
        {
            return Peek.Get<PlayerWeapon>(Scene.Reticles[p], "weapon_").Position;
        }

        internal Manager Manager
        {
            get { return Peek.Get<Manager>(Game, "manager"); }
        }

        internal MenuState State
        {
            // Reads as SPLASH until the game's manager field has been set.
            get { return Manager == null ? MenuState.SPLASH : Peek.Get<MenuState>(Manager, "state_"); }
        }

        internal GameScene Scene
        {
            get { return Peek.Get<GameScene>(Manager, "gameScene_"); }
        }

        internal MultiplayerManager Players
        {
            get { return Peek.Get<MultiplayerManager>(Manager, "multiplayerManager_"); }
        }

        internal int NumPlayers
        {
            get { return Players.NumPlayers; }
        }
    }

    // Private state of the game's objects, for the tests to look at.
    public static class Peek
    {
        private static FieldInfo Field(Type type, string name)
        {
            // Walks up the base types, because GetField with NonPublic does not return private
            // fields declared on a base class.
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(name);
        }

        public static T Get<T>(object target, string name)
        {
            // The unboxing cast needs T to match the field's type exactly; Get<long> on an int
            // field throws.
            return (T)Field(target.GetType(), name).GetValue(target);
        }

        public static T Static<T>(Type type, string name)
        {
            // Reads a static field, passing null as the target.
            return (T)Field(type, name).GetValue(null);
        }

        public static void Set(object target, string name, object value)
        {
            Field(target.GetType(), name).SetValue(target, value);
        }
    }

    /// <summary>
    /// The collection fixture builds a single GameHarness before the collection's first test and
    /// disposes it after the last, so every test shares one running game.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameHarness>
    {
    }

    // Job 1 must see the splash, and job 14 closes the game: they go first and last.
    public class JobOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // Jobs other than the first and last sort by method name, so Job02 runs before Job10
            // only because the numbers have two digits.
            return testCases.OrderBy(t => Rank(t)).ThenBy(t => t.TestMethod.Method.Name);
        }

        private static int Rank(ITestCase test)
        {
            string name = test.TestMethod.Method.Name;
            // Job01 ranks 0, Job14 ranks 2 and every other name ranks 1.
            return name.StartsWith("Job01") ? 0 : name.StartsWith("Job14") ? 2 : 1;
        }
    }
}
