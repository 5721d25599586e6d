// Stands in for XNA 3.1's Microsoft.Xna.Framework.Game: the host that initializes the game and
// runs its Update and Draw at a fixed step. Nothing is shown; each drawn frame is recorded and
// printed as a "screen:" line when it differs from the last one printed (see StandInLog).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The game host. Run loops in real time until Exit; RunOneFrame (stand-in for tests) steps
    /// one frame at a time without waiting.
    /// </summary>
    public class Game : IDisposable
    {
        /// <summary>
        /// The fixed step: 1/60 s.
        /// </summary>
        static readonly TimeSpan Step = TimeSpan.FromTicks(166667);

        static readonly object traceSync = new object();
        static bool traceToStandardError;

        readonly GameServiceContainer services = new GameServiceContainer();
        readonly GameComponentCollection components = new GameComponentCollection();
        readonly ContentManager content;
        bool started;
        bool exitRequested;
        bool disposed;
        TimeSpan totalGameTime;
        Stopwatch realClock;

        public Game()
        {
            content = new ContentManager(services);
        }

        public GameComponentCollection Components
        {
            get { return components; }
        }

        public GameServiceContainer Services
        {
            get { return services; }
        }

        public ContentManager Content
        {
            get { return content; }
        }

        /// <summary>
        /// The device of the game's GraphicsDeviceManager, once the game has started.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get
            {
                if (GraphicsDeviceManager == null)
                {
                    return null;
                }
                return GraphicsDeviceManager.GraphicsDevice;
            }
        }

        /// <summary>
        /// Kept as set; the stand-in always steps at 1/60 s.
        /// </summary>
        public bool IsFixedTimeStep { get; set; } = true;

        /// <summary>
        /// Stand-in only: true once Exit was called.
        /// </summary>
        internal bool ExitRequested
        {
            get { return exitRequested; }
        }

        internal GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        /// <summary>
        /// Starts the game and runs Update and Draw every 1/60 s of real time until Exit.
        /// </summary>
        public void Run()
        {
            Start();

            TimeSpan nextFrame = realClock.Elapsed;
            while (!exitRequested)
            {
                Tick();
                nextFrame += Step;

                TimeSpan wait = nextFrame - realClock.Elapsed;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                else if (-wait > Step)
                {
                    // Too far behind to catch up: step on from now.
                    nextFrame = realClock.Elapsed;
                }
            }
        }

        /// <summary>
        /// Stand-in only (XNA 4.0's name): the first call starts the game as Run does; every call
        /// then runs one Update and one Draw with 1/60 s of game time, without waiting.
        /// </summary>
        internal void RunOneFrame()
        {
            Start();
            Tick();
        }

        /// <summary>
        /// Asks the loop to end after the current frame.
        /// </summary>
        public void Exit()
        {
            exitRequested = true;
        }

        /// <summary>
        /// Initializes the components added so far, then calls LoadContent; components added
        /// during LoadContent are initialized after it, and later ones as they are added.
        /// </summary>
        protected virtual void Initialize()
        {
            components.InitializeWaiting(false);
            LoadContent();
            components.InitializeWaiting(true);
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        /// <summary>
        /// Updates the enabled components in UpdateOrder.
        /// </summary>
        protected virtual void Update(GameTime gameTime)
        {
            List<IUpdateable> updateables = components.Copy().OfType<IUpdateable>().OrderBy(c => c.UpdateOrder).ToList();
            foreach (IUpdateable updateable in updateables)
            {
                if (updateable.Enabled)
                {
                    updateable.Update(gameTime);
                }
            }
        }

        /// <summary>
        /// Draws the visible components in DrawOrder.
        /// </summary>
        protected virtual void Draw(GameTime gameTime)
        {
            List<IDrawable> drawables = components.Copy().OfType<IDrawable>().OrderBy(c => c.DrawOrder).ToList();
            foreach (IDrawable drawable in drawables)
            {
                if (drawable.Visible)
                {
                    drawable.Draw(gameTime);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calls UnloadContent once if the game was started.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && started && !disposed)
            {
                UnloadContent();
            }
            disposed = true;
        }

        /// <summary>
        /// Once: the working folder becomes the program's folder (the title's folder on the
        /// console), Trace goes to standard error, the device is made and the game initialized.
        /// </summary>
        void Start()
        {
            if (started)
            {
                return;
            }
            started = true;

            Environment.CurrentDirectory = AppContext.BaseDirectory;
            lock (traceSync)
            {
                if (!traceToStandardError)
                {
                    Trace.Listeners.Add(new TextWriterTraceListener(Console.Error));
                    Trace.AutoFlush = true;
                    traceToStandardError = true;
                }
            }

            if (GraphicsDeviceManager != null)
            {
                GraphicsDeviceManager.CreateDevice();
            }

            realClock = Stopwatch.StartNew();
            Initialize();
        }

        /// <summary>
        /// One frame: Update, then Draw, then the frame's record is printed if it changed.
        /// </summary>
        void Tick()
        {
            totalGameTime += Step;
            GameTime gameTime = new GameTime(totalGameTime, Step);

            Update(gameTime);

            GraphicsDevice device = GraphicsDevice;
            if (device != null)
            {
                device.BeginFrame();
            }

            Draw(gameTime);

            if (device != null)
            {
                string screen = device.FrameText();
                if (screen != StandInLog.LastScreen)
                {
                    StandInLog.Write("screen: " + screen);
                }
            }
        }
    }
}
