/*
 * Plays one game of noughts and crosses on a 3x3 board: the human places circles by clicking
 * tagged cells, and a scripted opponent answers with crosses chosen from fixed rule tables. Each
 * frame Update advances the timer, checks for completed lines through Score, starts the Sound
 * coroutine and handles a click. A click marks a cell and starts Computerdelay, which raises
 * Computer after Delay seconds so that Update calls Pick, which places one cross and hands the
 * turn back. All moves share the per-cell Open, Player and Computer flags and the tie mark count,
 * and OnGUI turns the outcome flags set by Score into counter, result and sound updates.
 */
using System.Collections;

[System.Serializable]
public class de : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Seconds the opponent waits after the player's click before moving; Computerdelay passes it
    /// to WaitForSeconds, so the default of 1 gives a one-second pause between the circle appearing
    /// and the cross being placed.
    /// </summary>
    public int Delay = 1;
    /// <summary>
    /// Seconds elapsed since Awake reset it, summed from Time.deltaTime by Timer on every frame.
    /// </summary>
    public float TimerCount;
    /// <summary>
    /// CircleAudio plays on the player's mark and XAudio on the opponent's; WinAudio or TieAudio is
    /// played by Sound once the game has an outcome.
    /// </summary>
    public UnityEngine.AudioClip CircleAudio;
    public UnityEngine.AudioClip TieAudio;
    public UnityEngine.AudioClip WinAudio;
    public UnityEngine.AudioClip XAudio;
    /// <summary>
    /// One-shot guards that start true and are cleared once used: a lets Awake's setup run once,
    /// and b lets OnGUI record only one outcome. c is set by each player click and cleared by the
    /// Computerdelay run that raises Computer.
    /// </summary>
    private bool a = true;
    private bool b = true;
    private bool c = true;
    private bool CloseDelay;
    /// <summary>
    /// While true, Update calls Pick every frame until a rule places a cross and clears it;
    /// Computerdelay and Turn are what set it.
    /// </summary>
    private bool Computer = false;
    /// <summary>
    /// Selects which rule set Pick uses. By default the player opens and the ComputerSecond tables
    /// answer; Turn flips both flags so the ComputerFirst tables run instead.
    /// </summary>
    private bool ComputerFirst = false;
    private bool ComputerSecond = true;
    /// <summary>
    /// Per-stage guards for Pick, each cleared by the first rule that fires so only one cross is
    /// placed per stage. With ComputerFirst, d, e, f and g guard the second to fifth picks; with
    /// ComputerSecond they guard the first to fourth.
    /// </summary>
    private bool d = true;
    private bool e = true;
    private bool f = true;
    /// <summary>
    /// Stage flags for Pick: FirstPickComputer starts set, and when a rule fires its stage clears
    /// its own flag and sets the next one.
    /// </summary>
    private bool FirstPickComputer = true;
    private bool FithPickComputer = false;
    private bool FourthPickComputer = false;
    private bool g = true;
    /// <summary>
    /// Set by Score when a line of three is found; OnGUI reads them to stop both sides and record
    /// the result.
    /// </summary>
    private bool ComputerWins = false;
    private bool PlayerWins = false;
    /// <summary>
    /// True while the player may place a circle; a successful click clears it and EndComputerTurn
    /// sets it again.
    /// </summary>
    private bool Player = true;
    private bool score = true;
    private bool SecondPickComputer = false;
    /// <summary>
    /// Per-cell state for cells One to Nine, numbered row by row as in SpotPosition: SpotXComputer
    /// marks a cross, SpotXPlayer a circle, and SpotXOpen stays true until a click or MarkComputer
    /// claims the cell.
    /// </summary>
    private bool SpotEightComputer = false;
    private bool SpotFiveComputer = false;
    private bool SpotFourComputer = false;
    private bool SpotNineComputer = false;
    private bool SpotOneComputer = false;
    private bool SpotSevenComputer = false;
    private bool SpotSixComputer = false;
    private bool SpotThreeComputer = false;
    private bool SpotTwoComputer = false;
    private bool SpotEightOpen = true;
    private bool SpotEightPlayer = false;
    private bool SpotFiveOpen = true;
    private bool SpotFivePlayer = false;
    private bool SpotFourOpen = true;
    private bool SpotFourPlayer = false;
    private bool SpotNineOpen = true;
    private bool SpotNinePlayer = false;
    private bool SpotOneOpen = true;
    private bool SpotOnePlayer = false;
    private bool SpotSevenOpen = true;
    private bool SpotSevenPlayer = false;
    private bool SpotSixOpen = true;
    private bool SpotSixPlayer = false;
    private bool SpotThreeOpen = true;
    private bool SpotThreePlayer = false;
    private bool SpotTwoOpen = true;
    private bool SpotTwoPlayer = false;
    /// <summary>
    /// Lets Score act only on the first completed line it finds; clearing it means tie is lowered
    /// and a line prefab is drawn just once per game.
    /// </summary>
    private bool SummonLine = true;
    /// <summary>
    /// Hand-off flags from OnGUI to Sound: OnGUI sets one when it records the outcome, and the
    /// Sound coroutine that sees it clears it and plays the clip.
    /// </summary>
    private bool TieDelay;
    /// <summary>
    /// Set by Score when tie equals 9 after the line checks, meaning the ninth mark completed no
    /// line.
    /// </summary>
    private bool TieGame = false;
    private bool ThirdPickComputer = false;
    /// <summary>
    /// Count of marks on the board: each circle and each cross adds 1, and a completed line takes 1
    /// away. Pick reads it to tell which move it is on; with the player opening, the order circle,
    /// cross, circle, cross, circle gives tie 5 when the opponent's third cross is due.
    /// </summary>
    private float tie = 0f;
    private bool WinDelay;
    /// <summary>
    /// Skin assigned to GUI.skin by OnGUI once the game has an outcome.
    /// </summary>
    public UnityEngine.GUISkin myskin;
    public UnityEngine.Rect windowRect = new UnityEngine.Rect(275, 200, 200, 100);
    /// <summary>
    /// Prefabs: Circle is the player's mark and X the opponent's. Score draws LineOne over rows,
    /// LineTwo over columns, LineThree over the 1-5-9 diagonal and LineFour over the 3-5-7
    /// diagonal.
    /// </summary>
    public UnityEngine.Transform Circle;
    public UnityEngine.Transform LineFour;
    public UnityEngine.Transform LineOne;
    public UnityEngine.Transform LineThree;
    public UnityEngine.Transform LineTwo;
    public UnityEngine.Transform X;
    
    /// <summary>
    /// Setup when the object loads: zeroes the timer, passes the four Counter totals to
    /// ProfilePrefs.SetFloat under fixed keys and adds 1 to Counter.turn. The a guard keeps a
    /// second call on the same instance from repeating this.
    /// </summary>
    public virtual void Awake()
    {
        if ( a )
        {
            this.TimerCount = 0;
            ProfilePrefs.SetFloat( "PlayerOne", Counter.PlayerOneWins );
            ProfilePrefs.SetFloat( "PlayerTwo", Counter.PlayerTwoWins );
            ProfilePrefs.SetFloat( "Computer", Counter.Computer );
            ProfilePrefs.SetFloat( "Tie", Counter.Tie );
            Counter.turn += 1;
            this.a = false;
        }
    }

    /// <summary>
    /// Per-frame driver. Score runs before the click is handled, so a mark placed this frame is
    /// judged on the next frame, and Pick runs last so the opponent moves only once Computerdelay
    /// has raised Computer.
    /// </summary>
    public virtual void Update()
    {
        this.Timer(                 );
        this.Score (                 );
        // A fresh Sound coroutine is started every frame; most finish at once, and only the one
        // that sees WinDelay or TieDelay set plays a clip.
        StartCoroutine( Sound () ) ;
        // Clicks count only while Player is true, which it is not while the opponent's delay runs
        // or after a win.
        if ( Player && ( UnityEngine.Input.GetMouseButtonDown( 0 ) ) )
        {
            UnityEngine.RaycastHit hit;
            hit = new UnityEngine.RaycastHit();
            // Casts a ray from this object's Camera through the mouse position. A click that hits
            // nothing returns early, which also skips the Pick call at the end of Update for that
            // frame, so the opponent's move waits one more frame.
            if ( !( UnityEngine.Physics.Raycast( ( (UnityEngine.Component)( this.camera ) ).camera.ScreenPointToRay( UnityEngine.Input.mousePosition ), out hit ) ) )
                return;
            else {
                // Cell 1. The negated test reduces to: SpotOneOpen, the hit collider tagged
                // SpotOne, and Player true. The block clears Player, so no later cell block can
                // also fire on the same click. It places a Circle at (-32,0,32), equal to
                // SpotPosition(1), marks the cell, starts the delay, counts the mark and destroys
                // the clicked collider so later rays through this cell no longer hit it.
                if ( !( ( ( ( !( SpotOneOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotOne" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( -32, 0, 32 ), UnityEngine.Quaternion.identity );
                    SpotOnePlayer = true;
                    SpotOneOpen = false;
                    Player = false;
                    // Computerdelay waits Delay seconds before it reads c, so setting c on the
                    // next line is still in time for that check.
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 2, same steps; (0,0,32) equals SpotPosition(2).
                if ( !( ( ( ( !( SpotTwoOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotTwo" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 0, 0, 32 ), UnityEngine.Quaternion.identity );
                    SpotTwoPlayer = true;
                    SpotTwoOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 3, same steps; (32,0,32) equals SpotPosition(3).
                if ( !( ( ( ( !( SpotThreeOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotThree" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 32, 0, 32 ), UnityEngine.Quaternion.identity );
                    SpotThreePlayer = true;
                    SpotThreeOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 4, same steps; (-32,0,0) equals SpotPosition(4).
                if ( !( ( ( ( !( SpotFourOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotFour" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( -32, 0, 0 ), UnityEngine.Quaternion.identity );
                    SpotFourPlayer = true;
                    SpotFourOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 5, the centre, at the origin, equal to SpotPosition(5).
                if ( !( ( ( ( !( SpotFiveOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotFive" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 0, 0, 0 ), UnityEngine.Quaternion.identity );
                    SpotFivePlayer = true;
                    SpotFiveOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 6, same steps; (32,0,0) equals SpotPosition(6).
                if ( !( ( ( ( !( SpotSixOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotSix" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 32, 0, 0 ), UnityEngine.Quaternion.identity );
                    SpotSixPlayer = true;
                    SpotSixOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 7, same steps; (-32,0,-32) equals SpotPosition(7).
                if ( !( ( ( ( !( SpotSevenOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotSeven" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( -32, 0, -32 ), UnityEngine.Quaternion.identity );
                    SpotSevenPlayer = true;
                    SpotSevenOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 8, same steps; (0,0,-32) equals SpotPosition(8).
                if ( !( ( ( ( !( SpotEightOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotEight" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 0, 0, -32 ), UnityEngine.Quaternion.identity );
                    SpotEightPlayer = true;
                    SpotEightOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
                // Cell 9, same steps; (32,0,-32) equals SpotPosition(9).
                if ( !( ( ( ( !( SpotNineOpen ) ) || ( !( ( (UnityEngine.Component)( hit.collider ) ).tag == "SpotNine" ) ) ) || ( !( Player ) ) ) ) )
                {
                    ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( CircleAudio );
                    UnityEngine.Object.Instantiate( Circle, new UnityEngine.Vector3( 32, 0, -32 ), UnityEngine.Quaternion.identity );
                    SpotNinePlayer = true;
                    SpotNineOpen = false;
                    Player = false;
                    StartCoroutine( Computerdelay () ) ;
                    c = true;
                    tie += 1;
                    UnityEngine.Object.Destroy( ( (UnityEngine.Component)( hit.collider ) ) );
                }
            }
        }
        // Runs Pick every frame while Computer is true. A stage whose rules do not match places
        // nothing and leaves Computer set, so Pick re-checks the same stage each frame while the
        // player stays locked out.
        if ( Computer )
            this.Pick ();
    }

    /// <summary>
    /// Maps cell 1 to 9 to its world position, 32 units apart on x and z. Column is (spot-1)%3 and
    /// row (spot-1)/3 with integer division; for spot 6, 5%3 = 2 gives x = (2-1)*32 = 32 and 5/3 =
    /// 1 gives z = (1-1)*32 = 0, so (32,0,0), the point the click handler uses for SpotSix.
    /// </summary>
    private static UnityEngine.Vector3 SpotPosition( int spot )
    {
        return new UnityEngine.Vector3( ( ( spot - 1 ) % 3 - 1 ) * 32, 0, ( 1 - ( spot - 1 ) / 3 ) * 32 );
    }

    /// <summary>
    /// Reads the Open flag of cell 1 to 9; any other number counts as not open, which keeps Pick's
    /// loop from choosing it.
    /// </summary>
    private bool IsOpen( int spot )
    {
        switch ( spot )
        {
            case 1: return SpotOneOpen;
            case 2: return SpotTwoOpen;
            case 3: return SpotThreeOpen;
            case 4: return SpotFourOpen;
            case 5: return SpotFiveOpen;
            case 6: return SpotSixOpen;
            case 7: return SpotSevenOpen;
            case 8: return SpotEightOpen;
            case 9: return SpotNineOpen;
        }
        return false;
    }

    /// <summary>
    /// Records a cross on cell 1 to 9 by setting its Computer flag and clearing Open; any other
    /// number changes nothing.
    /// </summary>
    private void MarkComputer( int spot )
    {
        switch ( spot )
        {
            case 1: SpotOneComputer = true; SpotOneOpen = false; break;
            case 2: SpotTwoComputer = true; SpotTwoOpen = false; break;
            case 3: SpotThreeComputer = true; SpotThreeOpen = false; break;
            case 4: SpotFourComputer = true; SpotFourOpen = false; break;
            case 5: SpotFiveComputer = true; SpotFiveOpen = false; break;
            case 6: SpotSixComputer = true; SpotSixOpen = false; break;
            case 7: SpotSevenComputer = true; SpotSevenOpen = false; break;
            case 8: SpotEightComputer = true; SpotEightOpen = false; break;
            case 9: SpotNineComputer = true; SpotNineOpen = false; break;
        }
    }

    // Places the computer's X on the given cell (1..9, row by row from the top left).
    private void PlaceX( int spot )
    {
        ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( XAudio );
        // Using SpotPosition puts the cross on the same point the click handler uses for a circle
        // in that cell.
        UnityEngine.Object.Instantiate( X, SpotPosition( spot ), UnityEngine.Quaternion.identity );
        // The cell's GameObject is found by the bare digit name, for example "5". GameObject.Find
        // returns null when no object has that name, so the scene needs one for every cell the
        // tables can choose.
        UnityEngine.GameObject.Find( spot.ToString() ).SendMessage( "Destroy" );
        // Adding the cross to tie keeps Pick's tie == N tests and Score's tie == 9 test in step
        // with the move number.
        MarkComputer( spot );
        tie += 1;
    }

    /// <summary>
    /// Hands the move back: the player may click again and Update stops calling Pick.
    /// </summary>
    private void EndComputerTurn()
    {
        Player = true;
        Computer = false;
    }

    /// <summary>
    /// Stage advance used after a rule fires: clears the current stage flag, sets the next one and
    /// ends the turn. Because Pick tests its stages in order, the next stage's rules are also tried
    /// later in the same call.
    /// </summary>
    private void ToThirdPick()
    {
        SecondPickComputer = false;
        ThirdPickComputer = true;
        EndComputerTurn();
    }

    /// <summary>
    /// Moves from the third to the fourth stage and ends the turn.
    /// </summary>
    private void ToFourthPick()
    {
        ThirdPickComputer = false;
        FourthPickComputer = true;
        EndComputerTurn();
    }

    /// <summary>
    /// Moves from the fourth to the fifth stage, used only by the ComputerFirst tables, and ends
    /// the turn.
    /// </summary>
    private void ToFifthPick()
    {
        FourthPickComputer = false;
        FithPickComputer = true;
        EndComputerTurn();
    }

    /// <summary>
    /// Ends the last stage of the ComputerSecond tables without setting another; in that mode the
    /// player makes the ninth mark.
    /// </summary>
    private void EndFourthPick()
    {
        FourthPickComputer = false;
        EndComputerTurn();
    }

    /// <summary>
    /// Chooses and places the opponent's cross. The mode flag selects a rule set split into stages
    /// by pick number; within a stage rules are tried in written order and the first match clears
    /// the stage guard, so earlier rules take priority. Stages are tested one after another in the
    /// same call, so after an advance the next stage is tried at once; its rules need more circles
    /// or a higher tie than the board then has, so none fire.
    /// </summary>
    public virtual void Pick()
    {
        // Computer-first rule set: the opening cross on the centre, then up to four more crosses
        // as picks two to five.
        if ( ComputerFirst )
        {
            // The opening cross goes on centre cell 5 with no Open check or guard, so these tables
            // expect an empty board.
            if ( FirstPickComputer )
            {
                PlaceX( 5 );
                EndComputerTurn();
                FirstPickComputer = false;
                SecondPickComputer = true;
            }
            // Second cross, answering the single circle. Each of the eight non-centre cells has
            // one rule, so exactly one matches. A corner circle gets the opposite corner (1 gives
            // 9, 3 gives 7, 7 gives 3, 9 gives 1); an edge circle gets a corner, for example 2
            // gives 9 and 6 gives 1.
            if ( SecondPickComputer )
            {
                if ( SpotOnePlayer && d ) { PlaceX( 9 ); d = false; ToThirdPick(); }
                if ( SpotTwoPlayer && d ) { PlaceX( 9 ); d = false; ToThirdPick(); }
                if ( SpotThreePlayer && d ) { PlaceX( 7 ); d = false; ToThirdPick(); }
                if ( SpotFourPlayer && d ) { PlaceX( 9 ); d = false; ToThirdPick(); }
                if ( SpotSixPlayer && d ) { PlaceX( 1 ); d = false; ToThirdPick(); }
                if ( SpotSevenPlayer && d ) { PlaceX( 3 ); d = false; ToThirdPick(); }
                if ( SpotEightPlayer && d ) { PlaceX( 1 ); d = false; ToThirdPick(); }
                if ( SpotNinePlayer && d ) { PlaceX( 1 ); d = false; ToThirdPick(); }
            }
            // Third cross, after two circles, when tie is 4. Rules naming two circles and one
            // cross each fix the reply for one board shape.
            if ( ThirdPickComputer )
            {
                // Trace: a circle on 9, the cross on 1 from the second pick, then a circle on 7
                // makes tie 4; this rule puts X on 8, closing row 7-8-9, and tie becomes 5.
                if ( SpotSevenPlayer && SpotOneComputer && SpotNinePlayer && e ) { PlaceX( 8 ); e = false; ToFourthPick(); }
                if ( SpotSixPlayer && SpotThreeComputer && SpotSevenPlayer && e ) { PlaceX( 1 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotSevenPlayer && e ) { PlaceX( 4 ); e = false; ToFourthPick(); }
                if ( SpotSevenPlayer && SpotThreeComputer && SpotNinePlayer && e ) { PlaceX( 8 ); e = false; ToFourthPick(); }
                if ( SpotSevenPlayer && SpotThreeComputer && SpotEightPlayer && e ) { PlaceX( 9 ); e = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotSixPlayer && e ) { PlaceX( 9 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotSevenComputer && SpotThreePlayer && e ) { PlaceX( 2 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotThreePlayer && e ) { PlaceX( 2 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotSevenPlayer && e ) { PlaceX( 4 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotSixPlayer && e ) { PlaceX( 7 ); e = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotEightPlayer && e ) { PlaceX( 3 ); e = false; ToFourthPick(); }
                // With X on 5 and 9 and cell 1 open, X on 1 completes the 1-5-9 diagonal, which
                // Score reports on the next frame. These two tie tests come after the pattern
                // rules, so a pattern that matches first takes the turn instead.
                if ( SpotNineComputer && SpotOneOpen && e && tie == 4 ) { PlaceX( 1 ); e = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotNineOpen && e && tie == 4 ) { PlaceX( 9 ); e = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotNineComputer && SpotOnePlayer && e ) { PlaceX( 3 ); e = false; ToFourthPick(); }
                if ( SpotFourPlayer && SpotNineComputer && SpotOnePlayer && e ) { PlaceX( 7 ); e = false; ToFourthPick(); }
                if ( SpotSixPlayer && SpotOneComputer && SpotNinePlayer && e ) { PlaceX( 3 ); e = false; ToFourthPick(); }
                if ( SpotEightPlayer && SpotOneComputer && SpotNinePlayer && e ) { PlaceX( 7 ); e = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotTwoPlayer && e ) { PlaceX( 1 ); e = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotFourPlayer && e ) { PlaceX( 9 ); e = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotNinePlayer && e ) { PlaceX( 6 ); e = false; ToFourthPick(); }
                if ( SpotSevenPlayer && SpotThreeComputer && SpotFourPlayer && e ) { PlaceX( 1 ); e = false; ToFourthPick(); }
                if ( SpotFourPlayer && SpotOneComputer && SpotNinePlayer && e ) { PlaceX( 3 ); e = false; ToFourthPick(); }
                if ( SpotNinePlayer && SpotOneComputer && SpotThreePlayer && e ) { PlaceX( 6 ); e = false; ToFourthPick(); }
                if ( SpotNinePlayer && SpotOneComputer && SpotTwoPlayer && e ) { PlaceX( 7 ); e = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotEightPlayer && e ) { PlaceX( 1 ); e = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotSevenPlayer && e ) { PlaceX( 9 ); e = false; ToFourthPick(); }
            }
            // Fourth cross, when tie is 6. The tie == 6 rules finish a line through crosses
            // already placed; for example crosses on 1 and 3 with 2 open put X on 2, completing
            // row 1-2-3. The five-cell patterns cover boards with three circles.
            if ( FourthPickComputer )
            {
                // The same diagonal finish one stage later: X on 1 and 5 with 9 open gives X on 9.
                if ( SpotOneComputer && SpotNineOpen && f && tie == 6 ) { PlaceX( 9 ); f = false; ToFifthPick(); }
                if ( SpotNineComputer && SpotOneOpen && f && tie == 6 ) { PlaceX( 1 ); f = false; ToFifthPick(); }
                if ( SpotOneComputer && SpotThreeComputer && SpotTwoOpen && f && tie == 6 ) { PlaceX( 2 ); f = false; ToFifthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && f ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotSixPlayer && SpotFourComputer && SpotSevenPlayer && f ) { PlaceX( 8 ); f = false; ToFifthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotSevenComputer && SpotEightPlayer && f ) { PlaceX( 6 ); f = false; ToFifthPick(); }
                if ( SpotTwoComputer && SpotEightOpen && f && tie == 6 ) { PlaceX( 8 ); f = false; ToFifthPick(); }
                if ( SpotThreeComputer && SpotSevenOpen && f && tie == 6 ) { PlaceX( 7 ); f = false; ToFifthPick(); }
                if ( SpotSixPlayer && SpotOneComputer && SpotNinePlayer && SpotThreeComputer && SpotTwoPlayer && f ) { PlaceX( 7 ); f = false; ToFifthPick(); }
                if ( SpotNineComputer && SpotThreeComputer && SpotSixOpen && f && tie == 6 ) { PlaceX( 6 ); f = false; ToFifthPick(); }
                if ( SpotNineComputer && SpotSevenComputer && SpotEightOpen && f && tie == 6 ) { d = false; PlaceX( 8 ); f = false; ToFifthPick(); }
                if ( SpotFourPlayer && SpotNineComputer && SpotOnePlayer && SpotSevenComputer && SpotThreePlayer && f ) { PlaceX( 8 ); f = false; ToFifthPick(); }
                if ( SpotOneComputer && SpotSevenComputer && SpotFourOpen && f && tie == 6 ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotEightPlayer && SpotOneComputer && SpotNinePlayer && SpotSevenComputer && SpotThreePlayer && f ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotEightComputer && SpotTwoOpen && f && tie == 6 ) { PlaceX( 2 ); f = false; ToFifthPick(); }
                if ( SpotSixComputer && SpotFourOpen && f && tie == 6 ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotOneComputer && SpotNineOpen && f && tie == 6 ) { PlaceX( 9 ); f = false; ToFifthPick(); }
                if ( SpotFourComputer && SpotSixOpen && f && tie == 6 ) { PlaceX( 6 ); f = false; ToFifthPick(); }
                if ( SpotOneComputer && SpotSevenComputer && SpotFourOpen && f && tie == 6 ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotSevenComputer && SpotThreeOpen && f && tie == 6 ) { PlaceX( 3 ); f = false; ToFifthPick(); }
                if ( SpotTwoPlayer && SpotOneComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && f ) { PlaceX( 6 ); f = false; ToFifthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotSixPlayer && SpotNineComputer && SpotSevenPlayer && f ) { PlaceX( 2 ); f = false; ToFifthPick(); }
                if ( SpotThreePlayer && SpotSixComputer && SpotFourPlayer && SpotSevenComputer && SpotNinePlayer && f ) { PlaceX( 2 ); f = false; ToFifthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotNineComputer && SpotEightPlayer && f ) { PlaceX( 4 ); f = false; ToFifthPick(); }
                if ( SpotThreePlayer && SpotOneComputer && SpotFourPlayer && SpotSixComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFifthPick(); }
            }
            // Last cross, when tie is 8: eight marks leave one open cell, and the loop takes the
            // first open one. It clears Computer and the stage flag but does not return the turn
            // to the player, since the board is then full.
            if ( FithPickComputer )
            {
                // Trace: tie 8 with only cell 6 open; IsOpen is false for 1 to 5 and true for 6,
                // so X goes on 6, g clears, and no later cell can pass the test.
                for ( int spot = 1; spot <= 9; spot++ )
                {
                    if ( IsOpen( spot ) && g && tie == 8 )
                    {
                        PlaceX( spot );
                        g = false;
                        Computer = false;
                        FithPickComputer = false;
                    }
                }
            }
        }
        // Player-first rule set, used by default: four crosses answering circles one to four; the
        // player's fifth circle fills the board.
        if ( ComputerSecond )
        {
            // First cross: the centre when it is free, otherwise corner 1 when the circle took 5.
            // The first branch clears d, so the second cannot also fire in the same call.
            if ( FirstPickComputer )
            {
                if ( SpotFiveOpen && d )
                {
                    PlaceX( 5 );
                    EndComputerTurn();
                    d = false;
                    FirstPickComputer = false;
                    SecondPickComputer = true;
                }
                if ( SpotFivePlayer && d )
                {
                    PlaceX( 1 );
                    EndComputerTurn();
                    d = false;
                    FirstPickComputer = false;
                    SecondPickComputer = true;
                }
            }
            // Second cross, after two circles, when tie is 3. The first seven rules cover a circle
            // on 5 answered by X on 1; the rest cover X on the centre with two circles elsewhere.
            if ( SecondPickComputer )
            {
                // Circles on 5 and 2 with X on 1: X on 8 closes column 2-5-8.
                if ( SpotOneComputer && SpotTwoPlayer && e ) { PlaceX( 8 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotThreePlayer && e ) { PlaceX( 7 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotFourPlayer && e ) { PlaceX( 6 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotSixPlayer && e ) { PlaceX( 4 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotSevenPlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotEightPlayer && e ) { PlaceX( 2 ); e = false; ToThirdPick(); }
                if ( SpotOneComputer && SpotNinePlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                // X on 5 with circles on 1 and 2: X on 3 closes row 1-2-3.
                if ( SpotOnePlayer && SpotFiveComputer && SpotTwoPlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotThreePlayer && e ) { PlaceX( 2 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotFourPlayer && e ) { PlaceX( 7 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotSixPlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotSevenPlayer && e ) { PlaceX( 4 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 7 ); e = false; ToThirdPick(); }
                if ( SpotOnePlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 4 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotThreePlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotFourPlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotSixPlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotSevenPlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 4 ); e = false; ToThirdPick(); }
                if ( SpotTwoPlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotThreePlayer && SpotFiveComputer && SpotFourPlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotThreePlayer && SpotFiveComputer && SpotSixPlayer && e ) { PlaceX( 9 ); e = false; ToThirdPick(); }
                if ( SpotThreePlayer && SpotFiveComputer && SpotSevenPlayer && e ) { PlaceX( 6 ); e = false; ToThirdPick(); }
                if ( SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 9 ); e = false; ToThirdPick(); }
                if ( SpotThreePlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 6 ); e = false; ToThirdPick(); }
                if ( SpotFourPlayer && SpotFiveComputer && SpotSixPlayer && e ) { PlaceX( 8 ); e = false; ToThirdPick(); }
                if ( SpotFourPlayer && SpotFiveComputer && SpotSevenPlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotFourPlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 1 ); e = false; ToThirdPick(); }
                if ( SpotFourPlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 7 ); e = false; ToThirdPick(); }
                if ( SpotSixPlayer && SpotFiveComputer && SpotSevenPlayer && e ) { PlaceX( 9 ); e = false; ToThirdPick(); }
                if ( SpotSixPlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 9 ); e = false; ToThirdPick(); }
                if ( SpotSixPlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 3 ); e = false; ToThirdPick(); }
                if ( SpotSevenPlayer && SpotFiveComputer && SpotEightPlayer && e ) { PlaceX( 9 ); e = false; ToThirdPick(); }
                if ( SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 8 ); e = false; ToThirdPick(); }
                if ( SpotEightPlayer && SpotFiveComputer && SpotNinePlayer && e ) { PlaceX( 7 ); e = false; ToThirdPick(); }
            }
            // Third cross, when tie is 5. The tie == 5 rules finish a line holding two crosses
            // with its third cell open, and the pattern rules naming three circles fix the reply
            // for other boards.
            if ( ThirdPickComputer )
            {
                // Trace: X on 3 and 5 with 7 open at five marks; X on 7 completes 3-5-7 and tie
                // becomes 6.
                if ( SpotThreeComputer && SpotSevenOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotTwoPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotTwoComputer && SpotEightOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotSevenComputer && SpotThreeOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotSevenComputer && SpotThreePlayer && SpotFiveComputer && SpotFourPlayer && f ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotSixPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotFourComputer && SpotSixOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotSixPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotSevenComputer && SpotThreeOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotSevenComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotFourComputer && SpotSixOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotSixPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotNineOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 9 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotOneComputer && SpotThreePlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFourPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotThreeComputer && SpotSevenOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotSixPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 1 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotOneComputer && SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotFourComputer && SpotTwoPlayer && SpotSixPlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 9 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotOneComputer && SpotFourPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotThreePlayer && SpotFiveComputer && SpotSixPlayer && f ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSixComputer && SpotFourPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 1 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotNineComputer && SpotOneOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 1 ); f = false; ToFourthPick(); }
                if ( SpotSixComputer && SpotFourOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSixComputer && SpotFourPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotEightComputer && SpotTwoOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotEightComputer && SpotFourPlayer && SpotFiveComputer && SpotSixPlayer && f ) { PlaceX( 1 ); f = false; ToFourthPick(); }
                if ( SpotFourPlayer && SpotOneComputer && SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotFourPlayer && SpotOneComputer && SpotEightPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotSevenComputer && SpotThreeOpen && SpotFiveComputer && f && tie == 5 ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotFourPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotSixPlayer && SpotFiveComputer && SpotSevenPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotSixPlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotSixPlayer && SpotThreeComputer && SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotOnePlayer && SpotNineComputer && SpotSevenPlayer && SpotFiveComputer && SpotEightPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotEightComputer && SpotSevenPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotSevenComputer && SpotEightPlayer && SpotFiveComputer && SpotNinePlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                // Line finishes that do not use the centre, for boards where the circle took 5: X
                // on 1 and 7 with 4 open completes column 1-4-7.
                if ( SpotOneComputer && SpotFourOpen && SpotSevenComputer && f && tie == 5 ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotOneComputer && SpotFourPlayer && SpotSevenComputer && SpotFivePlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotFourComputer && SpotSevenOpen && f && tie == 5 ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotFivePlayer && SpotOneComputer && SpotSixPlayer && SpotFourComputer && SpotSevenPlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotOneComputer && SpotFivePlayer && SpotThreeComputer && SpotSevenPlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotThreePlayer && SpotOneComputer && SpotFivePlayer && SpotTwoComputer && SpotEightPlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotTwoPlayer && SpotOneComputer && SpotFivePlayer && SpotThreeComputer && SpotNinePlayer && f ) { PlaceX( 8 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoOpen && SpotThreeComputer && f && tie == 5 ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoComputer && SpotThreeOpen && f && tie == 5 ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotEightComputer && SpotFivePlayer && SpotThreePlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotEightComputer && SpotFivePlayer && SpotFourPlayer && f ) { PlaceX( 6 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotEightComputer && SpotFivePlayer && SpotSixPlayer && f ) { PlaceX( 4 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotEightComputer && SpotFivePlayer && SpotSevenPlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotEightComputer && SpotFivePlayer && SpotNinePlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotFourPlayer && SpotFivePlayer && SpotSixComputer && SpotThreePlayer && f ) { PlaceX( 7 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotFourPlayer && SpotFivePlayer && SpotSixComputer && SpotSevenPlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotFourPlayer && SpotFivePlayer && SpotSixComputer && SpotEightPlayer && f ) { PlaceX( 2 ); f = false; ToFourthPick(); }
                if ( SpotOneComputer && SpotFourPlayer && SpotFivePlayer && SpotSixComputer && SpotNinePlayer && f ) { PlaceX( 3 ); f = false; ToFourthPick(); }
            }
            // Fourth and final cross for this rule set, when tie is 7. The tie == 7 rules finish a
            // line of two crosses, and the seven-cell patterns fix the reply for boards holding
            // four circles.
            if ( FourthPickComputer )
            {
                // Crosses on 1 and 7 with 4 open at seven marks: X on 4 completes column 1-4-7.
                if ( SpotOneComputer && SpotSevenComputer && SpotFourOpen && g && tie == 7 ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotSevenComputer && SpotEightComputer && SpotNineOpen && g && tie == 7 ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                // Seven-cell patterns name the whole board; here crosses on 1, 4, 8 and circles on
                // 2, 5, 6, 7 put X on 3, closing the circles' 3-5-7 diagonal.
                if ( SpotOneComputer && SpotTwoPlayer && SpotFourComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightComputer && SpotFivePlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotFourComputer && SpotSevenOpen && g && tie == 7 ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFourPlayer && SpotFivePlayer && SpotEightComputer && SpotSevenPlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotSixPlayer && SpotFivePlayer && SpotEightComputer && SpotSevenPlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotNinePlayer && SpotFivePlayer && SpotEightComputer && SpotSevenPlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotSevenComputer && SpotFourOpen && g && tie == 7 ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotSevenComputer && SpotFourPlayer && SpotEightComputer && SpotFivePlayer && SpotNinePlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotSixComputer && SpotFourPlayer && SpotEightComputer && SpotFivePlayer && SpotThreePlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotSixComputer && SpotFourPlayer && SpotEightComputer && SpotFivePlayer && SpotSevenPlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotSixComputer && SpotFourPlayer && SpotEightComputer && SpotFivePlayer && SpotNinePlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotSixComputer && SpotFivePlayer && SpotSevenComputer && SpotTwoPlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotSixComputer && SpotFivePlayer && SpotSevenComputer && SpotEightPlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotSixComputer && SpotFivePlayer && SpotSevenComputer && SpotNinePlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotFourPlayer && SpotThreeComputer && SpotFivePlayer && SpotSixComputer && SpotSevenPlayer && SpotTwoPlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoOpen && SpotThreeComputer && g && tie == 7 ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoComputer && SpotThreeOpen && g && tie == 7 ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotTwoComputer && SpotFourPlayer && SpotSixComputer && SpotFivePlayer && SpotEightPlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotSixComputer && SpotFourPlayer && SpotFivePlayer && SpotNinePlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFourComputer && SpotFivePlayer && SpotSixPlayer && SpotSevenPlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFourComputer && SpotFivePlayer && SpotSixPlayer && SpotSevenPlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoComputer && SpotThreePlayer && SpotFourPlayer && SpotFivePlayer && SpotSevenComputer && SpotEightPlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFivePlayer && SpotEightComputer && SpotNinePlayer && SpotFourPlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFivePlayer && SpotEightComputer && SpotNinePlayer && SpotSixPlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFivePlayer && SpotEightComputer && SpotNinePlayer && SpotSevenPlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotFiveComputer && SpotSixComputer && SpotFourOpen && g && tie == 7 ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotSevenComputer && SpotEightPlayer && SpotNinePlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotFourComputer && SpotFiveComputer && SpotSixOpen && g && tie == 7 ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightPlayer && SpotNineComputer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNineComputer && SpotTwoPlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNineComputer && SpotThreePlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNineComputer && SpotEightPlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotThreeComputer && SpotFiveComputer && SpotSevenOpen && g && tie == 7 ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightPlayer && SpotNineComputer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotFiveComputer && SpotEightComputer && SpotTwoOpen && g && tie == 7 ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotFiveComputer && SpotNineOpen && g && tie == 7 ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFourPlayer && SpotFiveComputer && SpotSixPlayer && SpotEightComputer && SpotNinePlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFourPlayer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotFiveComputer && SpotSevenComputer && SpotThreeOpen && g && tie == 7 ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSevenComputer && SpotEightPlayer && SpotNinePlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotSevenComputer && SpotNinePlayer && SpotOnePlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotSevenComputer && SpotNinePlayer && SpotTwoPlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotSevenComputer && SpotNinePlayer && SpotEightPlayer && g ) { PlaceX( 2 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotNinePlayer && SpotTwoPlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotNinePlayer && SpotSevenPlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotNinePlayer && SpotEightPlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotTwoComputer && SpotFiveComputer && SpotEightOpen && g && tie == 7 ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotSixPlayer && SpotEightPlayer && SpotNineComputer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotSevenPlayer && SpotNinePlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && SpotNineComputer && SpotFourPlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && SpotNineComputer && SpotSixPlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotEightPlayer && SpotNineComputer && SpotSevenPlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotEightComputer && SpotNinePlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotFourOpen && SpotFiveComputer && SpotSixComputer && g && tie == 7 ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSixComputer && SpotNinePlayer && g ) { PlaceX( 7 ); g = false; EndFourthPick(); }
                if ( SpotThreeOpen && SpotFiveComputer && SpotSevenComputer && g && tie == 7 ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSevenComputer && SpotNinePlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotThreeComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNinePlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotThreePlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotFourPlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneComputer && SpotTwoPlayer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotSixPlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOneOpen && SpotFiveComputer && SpotNineComputer && g && tie == 7 ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoPlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotEightPlayer && SpotNineComputer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotOnePlayer && g ) { PlaceX( 4 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotFourPlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotTwoPlayer && SpotThreeComputer && SpotFiveComputer && SpotSevenPlayer && SpotEightComputer && SpotNinePlayer && SpotSixPlayer && g ) { PlaceX( 1 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoPlayer && SpotThreeComputer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && g ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotEightPlayer && g ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFourPlayer && SpotFiveComputer && SpotSevenComputer && SpotEightPlayer && g ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotEightPlayer && g ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNinePlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoPlayer && SpotEightComputer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && g ) { PlaceX( 3 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotThreeComputer && SpotFourComputer && SpotFiveComputer && SpotSixPlayer && SpotSevenPlayer && SpotNinePlayer && g ) { PlaceX( 8 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotSevenComputer && SpotEightPlayer && SpotFourPlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotSevenComputer && SpotEightPlayer && SpotSixPlayer && g ) { PlaceX( 9 ); g = false; EndFourthPick(); }
                if ( SpotOnePlayer && SpotTwoComputer && SpotThreePlayer && SpotFiveComputer && SpotSevenComputer && SpotEightPlayer && SpotNinePlayer && g ) { PlaceX( 6 ); g = false; EndFourthPick(); }
            }
        }
    }

    /// <summary>
    /// Started once per player click. After Delay seconds it raises Computer if c is still set and
    /// clears c, so the opponent's turn starts Delay seconds after the circle appears.
    /// </summary>
    public virtual System.Collections.IEnumerator Computerdelay()
    {
        yield return new UnityEngine.WaitForSeconds( Delay );
        if ( c )
        {
            Computer = true;
            c = false;
        }
    }

    /// <summary>
    /// Runs every frame: checks the eight circle lines, then the eight cross lines, and acts on the
    /// first complete one by taking 1 off tie, drawing the matching line prefab 10 units above the
    /// board and setting the winner flag. Lowering tie stops a winning ninth mark from also reading
    /// as a tie: tie goes from 9 to 8 before the tie == 9 test below.
    /// </summary>
    public virtual void Score()
    {
        // Row 1-2-3: LineOne drawn over z = 32, the top row's z in SpotPosition.
        if ( ( ( ( SpotOnePlayer ) && ( SpotTwoPlayer ) ) && ( SpotThreePlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, 32 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Column 1-4-7: LineTwo drawn over x = -32.
        if ( ( ( ( SpotOnePlayer ) && ( SpotFourPlayer ) ) && ( SpotSevenPlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( -32, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Diagonal 1-5-9 through the centre, drawn with LineThree.
        if ( ( ( ( SpotOnePlayer ) && ( SpotFivePlayer ) ) && ( SpotNinePlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineThree, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Column 2-5-8: LineTwo at the centre column.
        if ( ( ( ( SpotTwoPlayer ) && ( SpotFivePlayer ) ) && ( SpotEightPlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Column 3-6-9: LineTwo over x = 32.
        if ( ( ( ( SpotThreePlayer ) && ( SpotSixPlayer ) ) && ( SpotNinePlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( 32, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Diagonal 3-5-7, drawn with LineFour.
        if ( ( ( ( SpotThreePlayer ) && ( SpotFivePlayer ) ) && ( SpotSevenPlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineFour, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Row 4-5-6: LineOne over the middle row.
        if ( ( ( ( SpotFourPlayer ) && ( SpotFivePlayer ) ) && ( SpotSixPlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Row 7-8-9: LineOne over z = -32.
        if ( ( ( ( SpotSevenPlayer ) && ( SpotEightPlayer ) ) && ( SpotNinePlayer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, -32 ), UnityEngine.Quaternion.identity );
            PlayerWins = true;
            this.SummonLine = false;
        }
        // Cross lines, in the same shapes and with the same prefab positions as the circle lines
        // above, setting ComputerWins instead.
        if ( ( ( ( SpotOneComputer ) && ( SpotTwoComputer ) ) && ( SpotThreeComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, 32 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotOneComputer ) && ( SpotFourComputer ) ) && ( SpotSevenComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( -32, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotOneComputer ) && ( SpotFiveComputer ) ) && ( SpotNineComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineThree, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotTwoComputer ) && ( SpotFiveComputer ) ) && ( SpotEightComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotThreeComputer ) && ( SpotSixComputer ) ) && ( SpotNineComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineTwo, new UnityEngine.Vector3( 32, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotThreeComputer ) && ( SpotFiveComputer ) ) && ( SpotSevenComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineFour, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotFourComputer ) && ( SpotFiveComputer ) ) && ( SpotSixComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, 0 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        if ( ( ( ( SpotSevenComputer ) && ( SpotEightComputer ) ) && ( SpotNineComputer ) ) && ( SummonLine ) )
        {
            tie -= 1;
            UnityEngine.Object.Instantiate( LineOne, new UnityEngine.Vector3( 0, 10, -32 ), UnityEngine.Quaternion.identity );
            ComputerWins = true;
            this.SummonLine = false;
        }
        // Reached with 9 only when nine marks are down and no line was found; after a win tie was
        // lowered and no further marks are placed.
        if ( tie == 9 )
            TieGame = true;
    }

    /// <summary>
    /// Gives the opening move to the opponent and switches Pick to the ComputerFirst tables. Pick
    /// runs on the next Update, and its first stage places on 5 without an Open check, so these
    /// tables expect an empty board.
    /// </summary>
    public virtual void Turn()
    {
        this.Player = false;
        this.Computer = true;
        this.ComputerSecond = false;
        this.ComputerFirst = true;
    }
    
    /// <summary>
    /// Body for a GUI window: "Play Again" reloads the current level and "Quit" loads the "Main
    /// Menu" level, both through ProgressLoadingLevel.loadLevel. The drag rectangle covers the top
    /// 20 pixels across any width, so the window can be dragged by that strip.
    /// </summary>
    public virtual void DoMyWindow( int windowID )
    {
        if ( UnityEngine.GUILayout.Button( "Play Again", new UnityEngine.GUILayoutOption[0] ) )
            ProgressLoadingLevel.loadLevel( UnityEngine.Application.loadedLevel );
        if ( UnityEngine.GUILayout.Button( "Quit", new UnityEngine.GUILayoutOption[0] ) )
            ProgressLoadingLevel.loadLevel( "Main Menu" );
        UnityEngine.GUI.DragWindow( new UnityEngine.Rect( 0, 0, 10000, 20 ) );
    }

    /// <summary>
    /// Adds this frame's Time.deltaTime to TimerCount and copies the running total to
    /// CurrentMiniGame.TimeLeft, so the value grows from 0 after Awake.
    /// </summary>
    public virtual void Timer()
    {
        this.TimerCount += UnityEngine.Time.deltaTime;
        CurrentMiniGame.TimeLeft = this.TimerCount;
    }

    /// <summary>
    /// Records the outcome once Score has set a result flag. Unity may call OnGUI several times per
    /// frame, so the shared b guard makes the counter increment, score, Won flag and delay flag
    /// happen once, and only for the first outcome seen. A player win scores 100; a computer win or
    /// a tie scores 0 with Won false.
    /// </summary>
    public virtual void OnGUI()
    {
        // A win on either side stops both sides at once by clearing Computer and Player.
        if ( PlayerWins )
        {
            this.Computer = false;
            this.Player = false;
            if ( b )
            {
                // Counter's totals are static members; because of b, one finished game adds 1 to
                // just one of them.
                Counter.PlayerOneWins += 1;
                this.WinDelay = true;
                this.b = false;
                CurrentMiniGame.Score = 100;
                CurrentMiniGame.Won = true;
            }
            UnityEngine.GUI.skin = myskin;
        }
        if ( ComputerWins )
        {
            this.Computer = false;
            this.Player = false;
            if ( b )
            {
                Counter.Computer += 1;
                this.WinDelay = true;
                this.b = false;
                CurrentMiniGame.Score = 0;
                CurrentMiniGame.Won = false;
            }
            UnityEngine.GUI.skin = myskin;
        }
        if ( TieGame )
        {
            if ( b )
            {
                Counter.Tie += 1;
                this.TieDelay = true;
                this.b = false;
                CurrentMiniGame.Score = 0;
                CurrentMiniGame.Won = false;
            }
            UnityEngine.GUI.skin = myskin;
        }
        // Runs on every OnGUI call after the game ends, so Finished is set and the four totals are
        // passed to ProfilePrefs.SetFloat again on each call.
        if ( PlayerWins || ComputerWins || TieGame ) {
            CurrentMiniGame.Finished = true;
            ProfilePrefs.SetFloat( "PlayerOne", Counter.PlayerOneWins );
            ProfilePrefs.SetFloat( "PlayerTwo", Counter.PlayerTwoWins );
            ProfilePrefs.SetFloat( "Computer", Counter.Computer );
            ProfilePrefs.SetFloat( "Tie", Counter.Tie );
        }
    }
    
    /// <summary>
    /// Plays the end-of-game clip 0.2 seconds after OnGUI raises WinDelay or TieDelay. Each flag is
    /// cleared before the wait, so the coroutines Update starts on later frames find it false and
    /// the clip plays once.
    /// </summary>
    public virtual System.Collections.IEnumerator Sound()
    {
        if ( this.WinDelay )
        {
            WinDelay = false;
            yield return new UnityEngine.WaitForSeconds( 0.2f );
            ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( WinAudio );
        }
        if ( this.TieDelay )
        {
            TieDelay = false;
            yield return new UnityEngine.WaitForSeconds( 0.2f );
            ( (UnityEngine.Component)( this ) ).audio.PlayOneShot( TieAudio );
        }
    }

    public virtual void Main()
    {}

}
