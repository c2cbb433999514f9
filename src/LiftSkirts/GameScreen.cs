/*
 * Runs a timing game on a canvas-based control. Every rendered frame drives GameLoop, which steps
 * through Start, Gaming and GameOver phases, with substatus counting the frames spent in the
 * current phase. During Gaming, Update spawns targets from TargetTable at their scheduled frame
 * and advances all models, Check grades a new mouse press against each target's X position and
 * spawns grade effects, and RemoveObjects drains the queued-deletion lists, changing the score as
 * grade effects leave. The static Instance, the live model lists and their 2Del counterparts are
 * shared with the model and sprite classes. On GameOver the frame hook is removed, the high score
 * is updated and the parent PageSwitcher navigates to the result screen.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LiftSkirts.Data;
using LiftSkirts.Model;
using LiftSkirts.Model.BackGround;
using LiftSkirts.Model.Characters;
using LiftSkirts.Model.Effect;
using GameHelper;
using System.IO;

namespace LiftSkirts
{
    public partial class GameScreen : UserControl
    {
        /// <summary>
        /// Game phase; GameLoop branches on it, and substatus counts the frames spent in the
        /// current one.
        /// </summary>
        private enum Status
        {
            Start,
            Gaming,
            GameOver
        }
        /// <summary>
        /// Sound effect kinds; Play maps each one to the stream that UserControl_Loaded loaded for
        /// it.
        /// </summary>
        public enum SETYPE
        {
            Graze,
            Uaa,
            Hit1,
            Hit2,
            Hit3,
            Pityun,
            Oh
        }

        /// <summary>
        /// Set by the constructor to the most recently built screen; RemoveObjects takes sprites
        /// off the canvases through it.
        /// </summary>
        private static GameScreen instance;
        public static GameScreen Instance { get { return instance; } }
        public List<ForeGround> InstancesForeground = new List<ForeGround>();
        /// <summary>
        /// The target, point item and effect lists are iterated every Gaming frame. Anything placed
        /// in the matching 2Del list is taken out of both the live list and its canvas by
        /// RemoveObjects at the end of that frame.
        /// </summary>
        public List<Target> InstancesTarget = new List<Target>();
        public List<Target> InstancesTarget2Del = new List<Target>();
        public List<PointItem> InstancesPointItem = new List<PointItem>();
        public List<PointItem> InstancesPointItem2Del = new List<PointItem>();
        public List<Effect> InstancesEffect = new List<Effect>();
        public List<Effect> InstancesEffect2Del = new List<Effect>();

        private ulong frame;

        private Status status = Status.GameOver;
        /// <summary>
        /// Frames spent in the current status: reset to 0 on every status change and incremented
        /// once per frame otherwise. In Gaming it is the clock that each AppearData.time is
        /// compared against.
        /// </summary>
        public ulong substatus;
        private ulong comboNum;
        private DieReason dieReason = DieReason.TimeOver;

        public Point ClickPoint = new Point();
        public bool Clicked = false, lastClicked = false;

        //ゲーム内容のカウンタ系
        public ulong score;

        private SaikyoRobot saikyoRoboModel;
        public Cirno cirnoModel;
        private Random random = new Random();

        int numofballs = 3;
        int Stage = 4;

        private const int VALUE_graze = 30;

        private const int VALUE_die = 180;

        public static KeyHandler keyHandler;

        /// <summary>
        /// Gaming frame at which the game ends: the latest appear time in TargetTable plus 480. It
        /// is set in InitializeGame.
        /// </summary>
        private ulong subStatusMax;

        /// <summary>
        /// Null until InitializeGame runs on the first Start frame. Update checks for null, while
        /// Check uses it directly and so relies on Gaming only following Start.
        /// </summary>
        private BackGround bg;

        // constructor
        public GameScreen(FrameworkElement parent)
        {
            InitializeComponent();

            keyHandler = new KeyHandler(parent);
            System.Windows.Media.CompositionTarget.Rendering += this.CompositionTarget_Rendering;
            instance = this;
            // Lays 176 foreground pieces side by side, 39 pixels apart (X from 0 to 6825), each
            // one pixel below the control's height.
            for (int i = 0; i < 176; i++)
            {
                Model.Foreground01 model = new Model.Foreground01();
                model.position.Y = (this.Height + 1);
                model.position.X = 39 * i;
                InstancesForeground.Add(model);
                Sprite.Foreground01 sprite = new Sprite.Foreground01(model);
                AddForeground(sprite);
            }

            // Moves to Start, so the first rendered frame sees substatus 0 and calls
            // InitializeGame.
            StartStage();
            substatus = 0;
        }

        #region Resources
        private Stream SoundGraze;
        private Stream SoundUaa;
        private Stream SoundHit1;
        private Stream SoundHit2;
        private Stream SoundHit3;
        private Stream SoundPityun;
        private Stream SoundOh;

        #endregion


        /// <summary>
        /// Builds the playfield on the first Start frame: the background sprite, then three
        /// half-transparent guide bands drawn over it, and finally the game length.
        /// </summary>
        private void InitializeGame()
        {
            bg = new BackGround();
            Sprite.BackGround.BackGround spriteBG = new Sprite.BackGround.BackGround(bg);
            BackgroundCanvas.Children.Add(spriteBG);



            Canvas canvas = null;
            TranslateTransform trans = null;

            // Red band covering X 570 to 600, the range in which Check grades a press.
            canvas = new Canvas();
            canvas.Width = 30;
            canvas.Height = 480;
            canvas.Background = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0x00, 0x00));
            trans = new TranslateTransform();
            trans.X = 570;
            trans.Y = 0;
            canvas.RenderTransform = trans;
            BackgroundCanvas.Children.Add(canvas);

            // Narrow magenta band over X 595 to 600, inside the red one.
            canvas = new Canvas();
            canvas.Width = 5;
            canvas.Height = 480;
            canvas.Background = new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0x00, 0xFF));
            trans = new TranslateTransform();
            trans.X = 595;
            trans.Y = 0;
            canvas.RenderTransform = trans;

            BackgroundCanvas.Children.Add(canvas);

            // Green strip across Y 360 to 420; it contains the Y of 400 given to spawned targets.
            canvas = new Canvas();
            canvas.Width = 640;
            canvas.Height = 60;
            canvas.Background = new SolidColorBrush(Color.FromArgb(0x80, 0x00, 0xFF, 0x00));
            trans = new TranslateTransform();
            trans.X = 0;
            trans.Y = 360;
            canvas.RenderTransform = trans;
            BackgroundCanvas.Children.Add(canvas);

            // With an empty table max stays 0, so the game lasts 480 Gaming frames; a latest time
            // of 3000 gives 3480.
            ulong max = 0;
            foreach (var data in TargetTable.data)
            {
                if (data.time > max)
                {
                    max = data.time;
                }
            }
            subStatusMax = max + 480;

            StartStoryBoard.Begin();
        }
        private void UnInitializeBall() { }
        private void StartStage()
        {
            ToBeStart();
        }

        private void ToBeStart()
        {
            substatus = 0;
            status = Status.Start;
        }

        private void ToBeGaming()
        {
            substatus = 0;
            status = Status.Gaming;
        }

        private void ToBeGameOver()
        {
            substatus = 0;
            status = Status.GameOver;
        }

        /// <summary>
        /// Raised once per rendered frame, so the game advances one step per frame and every count
        /// here is in frames.
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            GameLoop();
        }

        /// <summary>
        /// Advances the background and every live point item, effect and target, then spawns new
        /// targets from the table.
        /// </summary>
        void Update()
        {
            if (bg != null)
            {
                bg.Update();
            }

            foreach(PointItem item in InstancesPointItem)
            {
                item.Update();
            }

            foreach(Effect effect in InstancesEffect)
            {
                effect.Update();
            }

            foreach(Target t in InstancesTarget)
            {
                t.Update();
            }

            // Spawning comes after the update loops, so a new target is first updated on the next
            // frame. Because of the break, only the first table entry whose time equals the
            // current frame spawns.
            foreach (AppearData data in TargetTable.data)
            {
                if (data.time == substatus)
                {
                    // Targets enter from X -40 at Y 400 with an X velocity of 4.2.
                    Target model = new Target(data.type);
                    model.position.X = -40;
                    model.position.Y = 400;
                    model.velocity.X = 4.2;
                    Sprite.Characters.Target image = new Sprite.Characters.Target(model);
                    InstancesTarget.Add(model);
                    AddCharacter(image);
                    break;
                }
            }

        }

        /// <summary>
        /// Grades a new press against all targets, then checks whether the game time has run out.
        /// </summary>
        void Check()
        {
            // Only the frame on which the button goes from up to down counts, so holding the
            // button grades just once.
            if (lastClicked == false && Clicked == true)
            {
                bool isHit = false;
                EffectGetPointType resultType=EffectGetPointType.不可;
                // Every target inside a grading range on that frame is removed and graded.
                // resultType ends as the grade of the last one, and the press spawns only one
                // point effect.
                foreach (var t in InstancesTarget)
                {
                    if (t.type == TargetType.NekomimiMaid)
                    {
                        // NekomimiMaid targets are graded by X: 585..600 exclusive is 優, above 570 is 良,
                        // above 560 is 可. A target at or past 600 has left the zone and is not graded.
                        if (585 < t.position.X && t.position.X < 600)
                        {
                            isHit = true;
                            resultType = EffectGetPointType.優;
                            t.Remove();
                            bg.Type = BackGround.BackGroundStatus.優;
                            HitEffect effect = new HitEffect();
                            effect.position = t.position;
                            Sprite.Effects.HitEffect effectUC = new Sprite.Effects.HitEffect(effect);
                            InstancesEffect.Add(effect);
                            AddEffect(effectUC);
                            Play(SETYPE.Hit1);
                        }
                        else if (570 < t.position.X && t.position.X < 600)
                        {
                            isHit = true;
                            resultType = EffectGetPointType.良;
                            t.Remove();
                            bg.Type = BackGround.BackGroundStatus.良;
                            HitEffect effect = new HitEffect();
                            effect.position = t.position;
                            Sprite.Effects.HitEffect effectUC = new Sprite.Effects.HitEffect(effect);
                            InstancesEffect.Add(effect);
                            AddEffect(effectUC);
                            Play(SETYPE.Hit2);
                        }
                        else if (560 < t.position.X && t.position.X <= 570)
                        {
                            isHit = true;
                            resultType = EffectGetPointType.可;
                            t.Remove();
                            bg.Type = BackGround.BackGroundStatus.可;
                            Play(SETYPE.Hit3);
                        }
                    }
                    else
                    {
                        // Any other target type pressed inside 570 to 600 is removed as 不可, with
                        // no hit effect and no sound.
                        if (570 < t.position.X && t.position.X < 600)
                        {
                            isHit = true;
                            resultType = EffectGetPointType.不可;
                            t.Remove();
                            bg.Type = BackGround.BackGroundStatus.不可;
                        }
                    }
                }
                if (isHit)
                {
                    EffectGetPoint effect = new EffectGetPoint(resultType);
                    effect.position.X = 560;
                    effect.position.Y = 400;
                    // The angle in radians runs from -0.2 up to π-0.2, so the effect flies off at
                    // EffectGetPoint.speed in a random direction spread over about a half-turn.
                    double random_rad = random.NextDouble() * Math.PI * 1 - 0.2;
                    effect.velocity.X = EffectGetPoint.speed * Math.Cos(random_rad);
                    effect.velocity.Y = EffectGetPoint.speed * Math.Sin(random_rad);
                    Sprite.Effects.EffectGetPoint  effectUC = new Sprite.Effects.EffectGetPoint(effect);
                    InstancesEffect.Add(effect);
                    AddEffect(effectUC);
                }
            }

            // Stored after grading so that the next frame can tell a new press from a held one.
            lastClicked = Clicked;

            // Runs on every Gaming frame, pressed or not; the game ends once the frame count
            // reaches subStatusMax.
            if (substatus >= subStatusMax)
            {
                ToBeGameOver();
            }

        }

        /// <summary>
        /// Advances the game by one frame. The substatus bookkeeping at the end depends on whether
        /// status changed during this frame.
        /// </summary>
        void GameLoop()
        {
            Status oldStatus = status;

            // Order matters here: models move and spawn first, then the press is graded against
            // the new positions, then queued removals are applied.
            if (status == Status.Gaming)
            {
                Update();
                Check();
                RemoveObjects();
            }
            else if (status == Status.GameOver)
            {
                // Waits 60 frames in GameOver before leaving. Removing the Rendering handler stops
                // all further frames for this screen.
                if (substatus == 60)
                {
                    System.Windows.Media.CompositionTarget.Rendering -= this.CompositionTarget_Rendering;
                    PageSwitcher switcher = this.Parent as PageSwitcher;
                    uint currentScore = (uint)score;
                    // The stored high score is formatted with thousands separators in the
                    // invariant culture, so it is parsed back with AllowThousands in that culture.
                    // The cast above keeps only the low 32 bits of score.
                    uint highestScore = uint.Parse(HighScore._highestScore, System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture);
                    // Only a strictly higher score replaces and writes out the stored one; a tie
                    // keeps the old record.
                    if (currentScore > highestScore)
                    {
                        HighScore._highestScore = currentScore.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
                        HighScore.WriteOutHighScore();
                        switcher.Navigate(new Screen.GameOver() { dieReason = dieReason, Score = currentScore, IsNewHighScore = true });
                    }
                    else
                    {
                        switcher.Navigate(new Screen.GameOver() { dieReason = dieReason, Score = this.score });
                    }
                }
            }
            else if (status == Status.Start)
            {
                // Start lasts 61 frames, with setup on frame 0 and the switch to Gaming on frame
                // 60.
                if (substatus == 0)
                {
                    InitializeGame();
                }

                if (substatus == 60)
                {
                    ToBeGaming();
                }
            }

            // A status change during this frame resets the count, so the new status starts at 0 on
            // the next frame. Gaming entries with time 0 therefore spawn on its first frame.
            if (oldStatus == status)
                substatus++;
            else
                substatus = 0;

            // Refreshed on every frame in every status, with thousands separators in the invariant
            // culture, the same form used for the stored high score.
            ScoreText.Text = score.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each Add/Remove method puts a sprite onto or takes it off its own canvas layer.
        /// </summary>
        public void AddForeground(UserControl usercontrol)
        {
            ForegroundCanvas.Children.Add(usercontrol);
        }

        public void AddCharacter(UserControl usercontrol)
        {
            CharactersCanvas.Children.Add(usercontrol);
        }
        public void RemoveCharacter(UserControl usercontrol)
        {
            CharactersCanvas.Children.Remove(usercontrol);
        }
        public void AddEffect(UserControl usercontrol)
        {
            EffectCanvas.Children.Add(usercontrol);
        }
        public void RemoveEffect(UserControl usercontrol)
        {
            EffectCanvas.Children.Remove(usercontrol);
        }


        /// <summary>
        /// 削除予定のエフェクト、ターゲットとポイントアイテムを削除する
        /// </summary>
        private void RemoveObjects()
        {
            // Scoring happens here, when a grade effect is removed, not at the press: 優 adds 1000,
            // 良 adds 500, 可 adds 200, and 不可 subtracts 500 but never goes below zero.
            foreach (Effect model in InstancesEffect2Del)
            {
                Instance.RemoveEffect(model.usercontrol);
                if (model is EffectGetPoint)
                {
                    switch (((EffectGetPoint)model).Type)
                    {
                        case EffectGetPointType.優:
                            this.score += 1000;
                            break;
                        case EffectGetPointType.良:
                            this.score += 500;
                            break;
                        case EffectGetPointType.可:
                            this.score += 200;
                            break;
                        case EffectGetPointType.不可:
                            // Clamps rather than letting the unsigned score wrap: 300 becomes 0,
                            // and 1200 becomes 700.
                            if (this.score < 500)
                                score = 0;
                            else
                                this.score -= 500;
                            break;
                    }
                }
                InstancesEffect.Remove(model);
            }
            foreach(Target model in InstancesTarget2Del)
            {
                Instance.RemoveCharacter(model.usercontrol);
                InstancesTarget.Remove(model);
            }
            foreach(PointItem model in InstancesPointItem2Del)
            {
                Instance.RemoveCharacter(model.usercontrol);
                InstancesPointItem.Remove(model);
            }
            // The delete lists are cleared only after the loops, since removing from them while
            // iterating would throw.
            InstancesEffect2Del.Clear();
            InstancesTarget2Del.Clear();
            InstancesPointItem2Del.Clear();
        }

        /// <summary>
        /// Loads each sound from the assembly's embedded resources once the control is loaded. Play
        /// reads these streams, so it depends on this having run.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            System.Reflection.Assembly assembly =
                this.GetType().Assembly;

            SoundGraze = assembly.GetManifestResourceStream("LiftSkirts.SE.grazing.mp3");
            SoundUaa = assembly.GetManifestResourceStream("LiftSkirts.SE.uaa.mp3");
            SoundHit1 = assembly.GetManifestResourceStream("LiftSkirts.SE.fm015_a.mp3");
            SoundHit2 = assembly.GetManifestResourceStream("LiftSkirts.SE.fm015_b.mp3");
            SoundHit3 = assembly.GetManifestResourceStream("LiftSkirts.SE.fm015_c.mp3");
            SoundPityun = assembly.GetManifestResourceStream("LiftSkirts.SE.papyun.mp3");
            SoundOh = assembly.GetManifestResourceStream("LiftSkirts.SE.ohSaikyoRobot.mp3");
        }

        public void Play(SETYPE type)
        {
            Stream sound=null;
            switch (type)
            {
                case SETYPE.Graze:
                    sound = SoundGraze;
                    break;
                case SETYPE.Uaa:
                    sound = SoundUaa;
                    break;
                case SETYPE.Hit1:
                    sound = SoundHit1;
                    break;
                case SETYPE.Hit2:
                    sound = SoundHit2;
                    break;
                case SETYPE.Hit3:
                    sound = SoundHit3;
                    break;
                case SETYPE.Pityun:
                    sound = SoundPityun;
                    break;
                case SETYPE.Oh:
                    sound = SoundOh;
                    break;
            }
            
            // Each sound gets its own MediaElement so overlapping effects can play at the same
            // time; MediaEnded or MediaFailed takes it out of LayoutRoot again. Each play reads its
            // own copy of the sound type's shared Stream, from its start.
            var me = new MediaElement();
            me.Volume = 0.3;
            var copy = new MemoryStream();
            // CopyTo reads from the current position and leaves the shared stream at its end, so
            // the stream is rewound first. The copy is rewound the same way before it goes to the
            // player.
            sound.Position = 0;
            sound.CopyTo(copy);
            copy.Position = 0;
            me.SetSource(copy);
            me.MediaEnded += new RoutedEventHandler(me_MediaEnded);
            // Added to LayoutRoot so that the element sits in the visual tree while it plays.
            this.LayoutRoot.Children.Add(me);
            me.MediaFailed += new EventHandler<ExceptionRoutedEventArgs>(me_MediaFailed);

            me.Play();
        }

        /// <summary>
        /// Removes a player whose media failed, so failed sounds are cleared from LayoutRoot just
        /// as finished ones are.
        /// </summary>
        void me_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            this.LayoutRoot.Children.Remove(sender as MediaElement);
        }

        void me_MediaEnded(object sender, RoutedEventArgs e)
        {
            MediaElement me = sender as MediaElement;
            this.LayoutRoot.Children.Remove(me);
        }

        #region Clickイベント
        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Clicked only mirrors the left button's state; Check turns it into one press by comparing
        /// it with lastClicked.
        /// </summary>
        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Clicked=true;
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Clicked = false;
        }
        #endregion
    }
}
