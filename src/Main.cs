/*
 * Runs the game's single loop. The constructor sizes the back buffer and registers shared
 * components. Initialize prepares the camera, the Live session and a loading thread, and
 * LoadContent loads the splash assets and audio before starting that thread to load every other
 * screen. Most state lives in public static fields, so other classes reach the camera, sound,
 * input, rumble and the current GameState through Main. Update and Draw each switch on GameState,
 * and in Menu also on CurrentMenu, to pick the one screen that runs each frame. Score data loads
 * only after the player picks a storage device, which then fades into the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using System.IO;
using LGSE;
using System.Xml.Serialization;
using LGSE.Scoreboard;
using LGSE.Component;
using LGSE.Helpers;
using System.Diagnostics;
using Microsoft.Xna.Framework.Storage;
using AvatarOnslaught.Particles;

namespace AvatarOnslaught
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Main : Microsoft.Xna.Framework.Game
    {
        #region Fields
        public static GraphicsDeviceManager Graphics;
        public static Camera Camera;
        public static BloomComponent BloomComponent;
        public static IMessageDisplay DisplayMessage;
        public static ILiveMessageDisplay LiveDisplayMessage;
        public static Smoke Smoke;
        public static DarkSmoke DarkSmoke;
        public static Splash Splash;

        public static Live Live;

        public static SoundBank SoundBank;
        public static AudioCategory MusicCategory;

        /// <summary>
        /// Left and right motor strengths. Other code raises them, and Update decays both toward
        /// zero each frame before passing them to the controlling player's pad.
        /// </summary>
        public static Vector2 Rumble;

        /// <summary>
        /// Layout size in pixels. The constructor may replace it with 1920x1080, and Draw stretches
        /// the overlay to it.
        /// </summary>
        public static ScreenSize ScreenSize = new ScreenSize(1280, 720);
        public static InputState Input = new InputState();

        /// <summary>
        /// Selects which screen Update and Draw run. It starts at Loading so the logo shows until
        /// LoadThreaded moves it to Start.
        /// </summary>
        public static GameState GameState = GameState.Loading;

        /// <summary>
        /// These screens are created here, but their content is loaded on the loading thread, so
        /// they are only updated or drawn after GameState leaves Loading.
        /// </summary>
        Gameplay gameplay = new Gameplay();
        Menu mainMenu = new Menu();
        Options optionsMenu = new Options();
        Start startMenu = new Start();
        ScoreboardMenu scoreboardMenu = new ScoreboardMenu();
        MenuBackground menuBackground = new MenuBackground();

        TopScoreManager topScores = new TopScoreManager();

        /// <summary>
        /// Toggled by the Start button during Gameplay in Update.
        /// </summary>
        public static bool isPaused = false;

        LighthouseLogo logo = new LighthouseLogo();
        LogoScreen gameLogo = new LogoScreen();

        /// <summary>
        /// Guards StorageDeviceManager_DeviceSelected so a selection event arriving while a load is
        /// running is ignored. It is set back to true when the load finishes, so a later selection
        /// loads again.
        /// </summary>
        bool loadOnce = true;

        /// <summary>
        /// Built in Initialize and started at the end of LoadContent.
        /// </summary>
        ThreadStart threadStarter;

        AudioEngine engine;
        WaveBank waveBank;
        SpriteBatch spriteBatch;

        public static Color NextColor = Color.LightSkyBlue;

        Texture2D overlay;
        Effect multiply;

        public static bool isGUIShown = true;

        /// <summary>
        /// Multiplier applied to every scaled SpriteBatch: 1 for the 1280x720 layout, and 1.5 when
        /// the constructor switches to 1920x1080.
        /// </summary>
        public static float Scale = 1f;

        public static Fade Fade = new Fade();


        public static MusicPlayer musicPlayer;

        Help help;
        Purchase purchase;
        Credits credits;
        OurGames ourGames;

        /// <summary>
        /// Seconds since the last attempt to find a network session; reset to 0 after each attempt.
        /// </summary>
        float retryTime;

        public static ScoreMessageDisplayComponent scoreMessageDisplay;
        public static LiveScoreMessageDisplayComponent liveScoreMessageDisplay;

        public static bool Multiplier = false;

        #endregion

        /// <summary>
        /// Which submenu runs while GameState is Menu. The menu click handlers and the logout
        /// checks change it.
        /// </summary>
        public static menu CurrentMenu = menu.Main;


        /// <summary>
        /// The GraphicsDeviceManager has to be created here, before Run, so the preferred buffer
        /// size and multisampling set below take effect when the device is created.
        /// </summary>
        public Main()
        {
            Graphics = new GraphicsDeviceManager(this);

            // Example: on a display at least 720 pixels tall, the buffer becomes 1920x1080 and
            // Scale becomes 1.5. A sprite drawn at x 1280 through CreateScale(Scale) then lands at
            // 1920, so the same layout fills the larger buffer.
            if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height >= 720)
            {
                ScreenSize = new ScreenSize(1920, 1080);
                Scale = 1.5f;
            }

            Graphics.PreferredBackBufferWidth = ScreenSize.Width;
            Graphics.PreferredBackBufferHeight = ScreenSize.Height;
            Graphics.PreferMultiSampling = true;

            IsFixedTimeStep = true;

            Content.RootDirectory = "Content";


            // Bloom Component
            BloomComponent = new BloomComponent(this);
            // The constructor values are overwritten one by one just below, so the later
            // assignments are the ones in effect.
            BloomComponent.Settings = new BloomSettings("Standard", 0.97f, 2f, 0.4f, 1.2f, 1f, 1.1f);
            BloomComponent.Settings.BlurAmount = 1f;
            BloomComponent.Settings.BloomIntensity = .56216216f;
            BloomComponent.Settings.BloomSaturation = .23783784f;
            BloomComponent.Settings.BloomThreshold = .42162162f;

            BloomComponent.Settings.BaseIntensity = 0.62702703f;
            BloomComponent.Settings.BaseSaturation = 0.51891893f;
            // With Visible false, the component loop in base.Draw skips bloom. Draw instead calls
            // BloomComponent.Draw itself at fixed points in each state.
            BloomComponent.Visible = false;

            Components.Add(BloomComponent);

            scoreMessageDisplay = new ScoreMessageDisplayComponent(this);
            liveScoreMessageDisplay = new LiveScoreMessageDisplayComponent(this);

            // Components with equal order values update and draw in the order they are added, so
            // the score message displays come after bloom and gamer services.
            Components.Add(new GamerServicesComponent(this));
            Components.Add(scoreMessageDisplay);
            Components.Add(liveScoreMessageDisplay);
        }

        #region Initial

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Starting view for the loading screens. The Menu state reassigns position and look
            // direction every frame in Update.
            Camera = new Camera();
            Camera.NearClip = .01f;
            Camera.FarClip = 1000f;

            Camera.FixedCamera = false;
            Camera.Position = new Vector3(-3.313072f, 1.83206f, 2.624751f);
            Camera.LookAt = new Vector3(-.01339756f, -.2683592f, -.9632257f);

            Live = new Live(this, NetworkSessionType.PlayerMatch);

            // Must be assigned before base.Initialize, because base.Initialize runs LoadContent,
            // which starts a thread with this delegate.
            threadStarter = new ThreadStart(() =>
            {
                // SetProcessorAffinity is the XNA call for choosing a hardware thread on the
                // console. It pins the loading work to thread 4, away from the thread running
                // Update and Draw.
                Thread.CurrentThread.SetProcessorAffinity(new int[] { 4 });

                LoadThreaded();
            });


            // Initializes the registered components and calls LoadContent, which uses the Live
            // object and thread delegate set above.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Create OverLay
            overlay = Content.Load<Texture2D>("PostProcessing/Smudgy");
            multiply = Content.Load<Effect>("Effects/Multiply");

            // GetService returns null when no service of that type has been registered, so these
            // fields stay null unless a component added earlier registered one.
            DisplayMessage = (IMessageDisplay)Services.GetService(typeof(IMessageDisplay));
            LiveDisplayMessage = (ILiveMessageDisplay)Services.GetService(typeof(ILiveMessageDisplay));

            Fade.LoadContent(this);
            logo.LoadContent(this);
            gameLogo.LoadContent(this);

            // The engine, sound bank and wave bank load from the built .xgs, .xsb and .xwb files.
            // Update then calls engine.Update every frame.
            engine = new AudioEngine("Content/xMusic.xgs");

            SoundBank = new SoundBank(engine, @"Content/Sound Bank.xsb");
            waveBank = new WaveBank(engine, @"Content/Wave Bank.xwb"); 
            
            //Add Storage Device Component
            GameHelper.StorageDeviceManager = new StorageDeviceManager(this);
            Components.Add(GameHelper.StorageDeviceManager);
            // Score loading waits for this event, since the save container can only be opened once
            // a device has been chosen.
            GameHelper.StorageDeviceManager.DeviceSelected += new EventHandler(StorageDeviceManager_DeviceSelected);
           

            MusicCategory = engine.GetCategory("Music");

            musicPlayer = new MusicPlayer();
            // Started before the loading thread, so music plays while the logo shows.
            musicPlayer.PlaySong("Menu");

            // Loading the remaining screens on this thread lets Update and Draw keep running the
            // Loading logo meanwhile.
            Thread LoadingThread = new Thread(threadStarter);
            LoadingThread.Name = "Loading_Thread";
            LoadingThread.Start();

        }

        /// <summary>
        /// Runs once a storage device is selected. It loads the saved leaderboard, fills the world
        /// list from it or from preloaded defaults, sets the personal and friend bests, and fades
        /// to the menu.
        /// </summary>
        void StorageDeviceManager_DeviceSelected(object sender, EventArgs e)
        {
            //This code will not be invoked until the player is sign in and selects a storage device
            if (loadOnce)
            {
                loadOnce = false;

                Trace.WriteLine("Main - LoadHiScores");
                StorageContainer container = null;
                PreLoaded pre = new PreLoaded();
                pre.PreLoadedList = new List<TopPreLoaded>();
                // These resets happen before any file access, so they still run when the load
                // below fails.
                menuBackground.Reset();
                gameplay.LoadAvatar();

                try
                {
                    // The container and file names must match those used when scores are saved. If
                    // Top100.xml does not exist, Live.Leaderboard keeps its current value.
                    container = GameHelper.StorageDeviceManager.Device.OpenContainer("AvatarOnslaught");
                    string filename = Path.Combine(container.Path, "Top100.xml");
                    // Load from XML file in the new guide-assisted method
                    if (File.Exists(filename))
                    {
                        Trace.WriteLine("Loading:1 " + filename);

                        using (FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(Leaderboard));
                            // Replaces the whole Leaderboard, so the Top100, FriendsBest and
                            // PersonalBest read below come from this file.
                            Main.Live.Leaderboard = (Leaderboard)serializer.Deserialize(fs);

                            fs.Close();
                        }
                    }

                    // The container is disposed here on success and in the catch on failure, so it
                    // is released on both paths.
                    container.Dispose();
                }
                catch (Exception ex)
                {
                    // Any failure to open, read or deserialize lands here; it is only traced, and
                    // loading carries on with whatever Live already holds.
                    if (container != null)
                    {
                        container.Dispose();
                        container = null;
                    }

                    Trace.WriteLine("Error loading Leaderboard files" + ex);
                }

                // Add to World and Friends Best
                if (Live.Leaderboard != null)
                {
                    // The world list is rebuilt from scratch as name-and-points pairs copied from
                    // Top100.
                    if (Live.Leaderboard.Top100 != null)
                    {
                        Live.WorldsBest = new List<Score>();
                        for (int i = 0; i < Live.Leaderboard.Top100.Count; i++)
                        {
                            Live.WorldsBest.Add(new Score(Live.Leaderboard.Top100[i].GamerTag,
                                Live.Leaderboard.Top100[i].Points));
                        }
                    }

                    // When no FriendsBest record exists, the friends list gets one entry: the
                    // signed-in gamertag with 0 points.
                    if (Live.Leaderboard.FriendsBest != null)
                    {
                        Live.FriendsBest = Live.Leaderboard.TopFriends;
                    }
                    else
                    {
                        Live.FriendsBest = new List<Score>();
                        Live.FriendsBest.Add(new Score(GameHelper.GetSignedInGamerTag(), 0));
                    }
                }

                // If its empty we're going to add the default list provided
                if (Live.WorldsBest.Count == 0)
                {
                    try
                    {
                        // Reached only when no world scores came from the save. The relative path
                        // points into the game's Content folder.
                        string filename = @"Content/PreLoadedScores.xml";

                        if (File.Exists(filename))
                        {
                            Trace.WriteLine("Loading: " + filename);

                            using (FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read))
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(PreLoaded));
                                pre = (PreLoaded)serializer.Deserialize(fs);

                                fs.Close();
                            }

                        }
                        else
                        {
                            // If for some reason there is no prloadscores file we'll add one defualt block
                            Trace.WriteLine("Unable to find PreLoadedScores.XML, creating a single defualt record instead");

                            // When the bundled file is absent, one hard-coded record is added so
                            // the world list is not left empty.
                            TopPreLoaded tpl = new TopPreLoaded();
                            tpl.Score = 120312;
                            tpl.GamerTag = "SnowChampion";
                            pre.PreLoadedList.Add(tpl);
                        }

                        // Appended to whatever WorldsBest already holds, then sorted below.
                        for (int i = 0; i < pre.PreLoadedList.Count; i++)
                        {
                            Live.WorldsBest.Add(new Score(pre.PreLoadedList[i].GamerTag, pre.PreLoadedList[i].Score));
                        }

                        // Sorted descending by points, so index 0 holds the highest score. The
                        // same sort runs again below for lists that came from the save.
                        Live.WorldsBest = Live.WorldsBest.OrderByDescending(x => x.Points).ToList();

                    }
                    catch (Exception ex)
                    {
                        if (container != null)
                        {
                            container.Dispose();
                            container = null;
                        }

                        Trace.WriteLine("Error loading Leaderboard files" + ex);
                    }
                }

                // Just in case there is old highscore data in the old worldsBest system sort it nice and pretty
                Live.WorldsBest = Live.WorldsBest.OrderByDescending(x => x.Points).ToList();


                // Set My Personal Best
                if (Live.Leaderboard.PersonalBest == null)
                {
                    // With no saved personal best, the controlling player starts at 0 points under
                    // their own gamertag. The cast requires ControllingPlayer to be set.
                    Live.PersonalBest = new Score(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)GameHelper.ControllingPlayer].Gamertag, 0);
                }
                else
                {
                    Live.PersonalBest = Live.Leaderboard.PersonalBest;
                }

                // Set My Best Friend
                if (Live.Leaderboard.FriendsBest == null)
                {
                    // Same fallback as the personal best: no saved friend best gives the player's
                    // own gamertag at 0.
                    Live.MyFriendsBest = new Score(Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[(PlayerIndex)GameHelper.ControllingPlayer].Gamertag, 0);
                }
                else
                {
                    Live.MyFriendsBest = Live.Leaderboard.FriendsBest;
                }

                // Example: a personal best of 5000 and a friend best of 3000 make the player their
                // own friend best, so the friend target is never below the player's score.
                if (Live.PersonalBest.Points > Live.MyFriendsBest.Points)
                {
                    Live.MyFriendsBest = Live.PersonalBest;
                }

                // Moves to the menu through Fade rather than by setting GameState directly.
                Fade.FadeTo(GameState.Menu, 1.0f);

                // Set back so a later device selection can run the load again.
                loadOnce = true;
            }
        }


        /// <summary>
        /// Item ids follow the options menu order: 0 SFX, 1 music, 2 rumble, 3 back to the main
        /// menu. Each toggle flips a value on the shared Settings.
        /// </summary>
        private void optionsMenu_Click(object sender, Buttons button, int MenuItemId)
        {
            switch (MenuItemId)
            {
                case 0:
                    Settings.SFX = !Settings.SFX;
                    break;

                case 1:
                    Settings.Music = !Settings.Music;
                    if (Settings.Music)
                    {
                        // Turning music on starts the in-game track, not the menu track.
                        musicPlayer.ChangeSong("Music");
                    }
                    else
                    {
                        // Turning music off stops the whole Music category at once, instead of
                        // letting the cue play out.
                        if (SoundBank.IsInUse)
                        {
                            MusicCategory.Stop(AudioStopOptions.Immediate);
                        }
                    }
                    break;

                case 2:
                    Settings.Rumble = !Settings.Rumble;
                    break;

                case 3:
                    CurrentMenu = menu.Main;
                    break;
            }
        }

        /// <summary>
        /// Main menu handler. A opens the chosen item; B clears the player's score data and returns
        /// to the start screen.
        /// </summary>
        private void menu_Click(object sender, Buttons button, int MenuItemId)
        {

            // If in trial mode the Purchase menuitem will not be shown
            // but we need to make sure we fire the correct click events.
            if (!Guide.IsTrialMode && MenuItemId > 1)
            {
                // Outside trial mode, every id above 1 is shifted up by one, so case 2 (Purchase)
                // is never reached. Example: visible item 2 becomes 3 (Options), and item 6
                // becomes 7 (Exit).
                MenuItemId++;
            }

            if (button == Buttons.A)
            {
                switch (MenuItemId)
                {
                    case 0:
                        Fade.FadeTo(GameState.Gameplay, 0.25f);
                        gameplay.Reset();
                        musicPlayer.ChangeSong("Music");
                        break;

                    case 1:
                        CurrentMenu = menu.Scoreboard;
                        // Network scores are merged and written out before the scoreboard is
                        // shown.
                        topScores.AddNetworkScores();
                        topScores.SaveScores();
                        break;

                    case 2:
                        CurrentMenu = menu.Purchase;
                        break;

                    case 3:
                        CurrentMenu = menu.Options;
                        optionsMenu.Reset();
                        break;

                    case 4:
                        CurrentMenu = menu.Help;
                        break;

                    case 5:
                        CurrentMenu = menu.Games;
                        break;

                    case 6:
                        CurrentMenu = menu.Credits;
                        break;

                    case 7:
                        CurrentMenu = menu.Exit;
                        // CurrentMenu is set to Exit first, so the menu branches of Update and
                        // Draw do nothing in the frames before the game closes.
                        Exit();
                        break;

                }
            }

            if (button == Buttons.B)
            {
                // Every Live score list is replaced with an empty one, so the next DeviceSelected
                // load starts clean.
                Main.Live.Leaderboard = new Leaderboard();
                Main.Live.WorldsBest = new List<Score>();
                Main.Live.FriendsBest = new List<Score>();
                Main.Live.MyFriendsBest = new Score();
                Main.Live.WorldsBestNetworkList = new List<Score>();
                Main.Live.PersonalBest = new Score();
                // With no controlling player, the logout checks in Update and Draw stay skipped
                // until one is set again.
                GameHelper.ControllingPlayer = null;

                GameState = GameState.Start;

            }
        }

        /// <summary>
        /// Runs on the loading thread. It loads the screens and particle components, attaches click
        /// handlers, and sets GameState to Start once the menu background is ready.
        /// </summary>
        private void LoadThreaded()
        {
            help = new Help();
            help.LoadContent(this);

            purchase = new Purchase();
            purchase.LoadContent(this);

            credits = new Credits();
            credits.LoadContent(this);

            ourGames = new OurGames();
            ourGames.LoadContent(this);

            gameplay.LoadContent(this);
            startMenu.LoadContent(this);
            mainMenu.LoadContent(this);
            // Handlers are attached only after each menu's content has loaded.
            mainMenu.Click += menu_Click;

            optionsMenu.LoadContent(this);
            optionsMenu.Click += optionsMenu_Click;

            // The particle systems are added to Components, so they update and draw through the
            // base calls.
            Smoke = new Smoke(this, Content);
            Components.Add(Smoke);

            DarkSmoke = new DarkSmoke(this, Content);
            Components.Add(DarkSmoke);

            Splash = new Splash(this, Content);
            Components.Add(Splash);

            menuBackground.LoadContent(this);

            // From the next frame, Update and Draw leave the Loading branch, even though the
            // scoreboard below is still loading.
            GameState = GameState.Start;

            scoreboardMenu = new ScoreboardMenu();
            scoreboardMenu.LoadContent(this);
            scoreboardMenu.Click += scoreboardMenu_Click;
        }

        /// <summary>
        /// Only B is handled; it returns to the main menu.
        /// </summary>
        void scoreboardMenu_Click(object sender, Buttons button)
        {
            if (button == Buttons.B)
            {
                CurrentMenu = menu.Main;
            }
        }

        #endregion

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            //Manage Gamepad Rumbles
            if (Settings.Rumble)
            {
                // Each motor decays by 3 per second. Example: at 60 frames a second (0.0167
                // seconds each), each frame takes about 0.05 off, so full strength 1.0 stops in
                // about a third of a second.
                float x = Rumble.X;
                float y = Rumble.Y;
                x -= 3.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;
                y -= 3.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Clamping keeps the stored values between 0 and 1, the range SetVibration takes.
                Main.Rumble = new Vector2(MathHelper.Clamp(x, 0.0f, 1.0f), MathHelper.Clamp(y, 0.0f, 1.0f));

                if (GameHelper.ValidGamerProfileSignIn())
                    GamePad.SetVibration((PlayerIndex)GameHelper.ControllingPlayer, Main.Rumble.X, Main.Rumble.Y);
            }
            else
            {
                // With rumble off, the values are zeroed every frame, so raised values never build
                // up.
                Main.Rumble = new Vector2();
            }

            // Needed every frame for XACT cues to play and update.
            engine.Update();

            // While the system guide is open, only Live and the components update; input, camera
            // and screens are frozen.
            if (Guide.IsVisible)
            {
                Live.Update(gameTime);
                base.Update(gameTime);
                return;
            }

            Live.Update(gameTime);

            #region Handle Player Log Out
            // If the controlling player signed out, control is dropped and the game returns to the
            // start screen. Draw repeats this check.
            if (GameHelper.ControllingPlayer != null)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)GameHelper.ControllingPlayer] == null)
                {
                    GameHelper.ControllingPlayer = null;
                    CurrentMenu = menu.Main;
                    GameState = GameState.Start;
                }
            }
            #endregion

            // Input is refreshed once per frame, before the camera and screens read it.
            Input.Update();

            #region Retry Connect
            // Outside trial mode, while there is no network session, a new search runs every 15
            // seconds. retryTime adds each frame's seconds; once it passes 15, the search runs and
            // retryTime resets to 0.
            if (!Guide.IsTrialMode && Live.NetworkSession == null)
            {
                retryTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (retryTime > 15f)
                {
                    Live.SearchForSession();
                    retryTime = 0f;
                }
            }
            #endregion

            Camera.UpdateCamera(gameTime, GraphicsDevice, Input);

            if (GameState == GameState.Gameplay)
            {
                // The pause toggle only happens in Gameplay, where the cast needs
                // ControllingPlayer to be set.
                if (Input.IsNewButtonPress(Buttons.Start, (PlayerIndex)GameHelper.ControllingPlayer))
                {
                    isPaused = !isPaused;
                }
            }

            musicPlayer.Update(gameTime);

            switch (GameState)
            {
                // Only the active screen updates; the others keep their state until GameState or
                // CurrentMenu returns to them.
                case GameState.Loading:
                    logo.Update(gameTime);
                    break;

                case GameState.LogoScreen:
                    gameLogo.Update(gameTime);
                    break;

                case GameState.Start:
                    gameLogo.Update(gameTime);
                    startMenu.Update(gameTime);
                    break;

                case GameState.Menu:
                    menuBackground.Update(gameTime);
                    // Reassigning the camera every frame in the menu overrides any change
                    // UpdateCamera made above.
                    Camera.Position = new Vector3(0.8861039f, 3.253279f, 16);
                    Camera.LookAt = new Vector3(-0.02413192f, 0.2343247f, -0.9718589f);

                    switch (CurrentMenu)
                    {
                        case menu.Exit:
                            break;

                        case menu.Main:
                            mainMenu.Update(gameTime);
                            break;

                        case menu.Scoreboard:
                            scoreboardMenu.Update(gameTime);
                            break;

                        case menu.Purchase:
                            // Left automatically when trial mode ends.
                            purchase.Update(gameTime, false);

                            // Once you're out of a trial mode go back to main menu
                            if (!Guide.IsTrialMode)
                            {
                                CurrentMenu = menu.Main;
                            }
                            break;

                        case menu.Options:
                            optionsMenu.Update(gameTime);
                            break;

                        case menu.Games:
                            ourGames.Update(gameTime);
                            break;

                        case menu.Help:
                            help.Update(gameTime);
                            break;

                        case menu.Credits:
                            credits.Update(gameTime);
                            break;

                    }
                    break;

                case GameState.Gameplay:
                    gameplay.Update(gameTime);
                    break;

                case GameState.Exit:
                    this.Exit();
                    break;
            }

            // Fade updates in every state, after the active screen.
            Fade.Update(gameTime);

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            #region Handle Player Log Out
            // The same sign-out check as in Update, run again before anything is drawn.
            if (GameHelper.ControllingPlayer != null)
            {
                if (Gamer.SignedInGamers[(PlayerIndex)GameHelper.ControllingPlayer] == null)
                {
                    GameHelper.ControllingPlayer = null;
                    CurrentMenu = menu.Main;
                    GameState = GameState.Start;
                }
            }
            #endregion

            // Cleared to black each frame; each state then begins its own SpriteBatch with its own
            // transform.
            GraphicsDevice.Clear(Color.Black);
            Matrix globalTransformation = Matrix.Identity;

            // Draw stuff
            switch (GameState)
            {
                case GameState.Loading:
                    // Scaled by Scale, so layouts built for 1280x720 fill the 1920x1080 buffer.
                    globalTransformation = Matrix.CreateScale(Scale);

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                    logo.Draw(gameTime, spriteBatch);

                    spriteBatch.End();

                    // Bloom is drawn after the logo's sprite batch ends, as in the other start
                    // states.
                    BloomComponent.Draw(gameTime);
                    break;

                case GameState.LogoScreen:
                    globalTransformation = Matrix.CreateScale(Scale);

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                    gameLogo.Draw(gameTime, spriteBatch, true);

                    spriteBatch.End();

                    BloomComponent.Draw(gameTime);
                    break;

                case GameState.Start:
                    globalTransformation = Matrix.CreateScale(Scale);

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                    gameLogo.Draw(gameTime, spriteBatch, false);
                    startMenu.Draw(gameTime, spriteBatch);

                    spriteBatch.End();

                    BloomComponent.Draw(gameTime);
                    break;

                case GameState.Menu:
                    // The background is drawn before bloom and Draw3D after it; the submenus come
                    // after both.
                    menuBackground.Draw(gameTime, spriteBatch);

                    BloomComponent.Draw(gameTime);

                    menuBackground.Draw3D(gameTime, spriteBatch);

                    globalTransformation = Matrix.CreateScale(Scale);

                    

                    switch (CurrentMenu)
                    {
                        case menu.Exit:
                            break;

                        case menu.Main:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            mainMenu.Draw(gameTime, spriteBatch);

                            spriteBatch.End();
                            break;

                        case menu.Scoreboard:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            scoreboardMenu.Draw(gameTime, spriteBatch);

                            spriteBatch.End();
                            break;

                        case menu.Purchase:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            purchase.Draw(gameTime, spriteBatch, false);

                            spriteBatch.End();
                            break;


                        case menu.Options:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            optionsMenu.Draw(gameTime, spriteBatch);

                            spriteBatch.End();
                            break;

                        case menu.Help:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            help.Draw(gameTime, spriteBatch);

                            spriteBatch.End();
                            break;

                        case menu.Games:
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            ourGames.Draw(gameTime, spriteBatch);

                            spriteBatch.End();
                            break;

                        case menu.Credits:
                            // Avatars are drawn before the sprite batch. Because
                            // SaveStateMode.None leaves SpriteBatch's render states set, 3D
                            // drawing is re-enabled before the grass.
                            credits.DrawAvatars(gameTime);

                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred,
             SaveStateMode.None, globalTransformation);

                            credits.Draw(gameTime, spriteBatch);

                            spriteBatch.End();

                            GameHelper.Enable3DDrawing(GraphicsDevice);
                            menuBackground.DrawGrass(gameTime, spriteBatch);
                            break;
                    }
                    break;

                case GameState.Gameplay:
                    gameplay.Draw(gameTime, spriteBatch);
                    break;
            }

            // Runs after gameplay.Draw as a separate pass.
            if (GameState == GameState.Gameplay)
            {
                gameplay.DrawNoBloom(spriteBatch);
            }

            // An additive overlay at alpha 120 is stretched over the full screen in every state,
            // above the scene and below the fade.
            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred,
             SaveStateMode.None);

            spriteBatch.Draw(overlay, new Rectangle(0, 0, ScreenSize.Width, ScreenSize.Height), new Color(255, 255, 255, 120));

            spriteBatch.End();


            // Fade is drawn after the scene and overlay, so it covers the whole frame.
            Fade.Draw(gameTime, spriteBatch);

            // Draws the remaining visible components; bloom is excluded because it is not Visible.
            base.Draw(gameTime);
        }



    }
}
