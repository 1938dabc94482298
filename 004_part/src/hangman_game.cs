/*
 * Runs a timed hangman game drawn with IMGUI. Start takes a question set from the saved
 * Hangman_LevelOpts, or leaves the category dialog up. ResetGame and NewQuestion pick a random
 * word and restart a 60-second timer. Letter buttons record each letter in used and pass it to
 * FindLetter, while Update calls Compare every frame to score a solved word. FinishGame reports
 * the score after counterTime+1 solved words or when the timer runs out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class hangman_game : MonoBehaviour
{

private int bestScore;

public GUISkin hSkin;

private string question;
private string answer;
/// <summary>
/// Shown form of the answer; Compare counts the word solved once its lowercase equals answer.
/// </summary>
private string dummy;

/// <summary>
/// Active category; NewQuestion uses one random index into both, so tempa must be at least as long
/// as tempq.
/// </summary>
private string[] tempq;
private string[] tempa;

public string[] que;
public string[] ans;
public string[] countries;
public string[] countriesAns;
public string[] cities;
public string[] citiesAns;
public string[] movies;
public string[] moviesAns;
public string[] cars;
public string[] carsAns;
public string[] persons;
public string[] personsAns;


/// <summary>
/// Wrong guesses for the current word; at 4 the letter buttons stop responding.
/// </summary>
private int misses;
private bool win;

public string[] buttons;
public string[] buttons2;
/// <summary>
/// Letters already chosen for this word; ResetGame replaces it with an empty array.
/// </summary>
public UnityScript.Lang.Array used=  new UnityScript.Lang.Array();

private int score;

public Texture2D[] hang;

public Texture2D dialog;
public Texture2D catdialog;

public AudioClip hitLetter;
public AudioClip missLetter;
public AudioClip hitWord;
public AudioClip lose;

private bool selectCat;


private int counter;
public int counterTime;
/// <summary>
/// Seconds left, restarted at 60 by ResetGame, so each word gets its own 60 seconds.
/// </summary>
private float exitTime;

/*
Particles
*/
public GameObject wrongLetterEfx;
public GameObject rightLetterEfx;
public GameObject wrongAnswerEfx;
public GameObject rightAnswerEfx;
public GameObject timerSoundEfx;
public int timeLeftLast;

void  Awake (){
    bestScore = ProfilePrefs.GetInt("Best Score",0);
}

void  Start (){
	Hangman.isFinished = false;
	Hangman.Score = 0;
    selectCat = true;

    // Defaults to "que"; an option that matches no non-empty set leaves selectCat true, so the
    // player picks a category in OnGUI.
    var Hangman_LevelOpts = ProfilePrefs.GetString("Hangman_LevelOpts","que");

    if (Hangman_LevelOpts == "countries" && countries.Length > 0){
        tempq = countries;
        tempa = countriesAns;
        ResetGame();
        selectCat = false;
    }

    if (Hangman_LevelOpts == "cities" && cities.Length > 0){
        tempq = cities;
        tempa = citiesAns;
        ResetGame();
        selectCat = false;
    }

    if (Hangman_LevelOpts == "que" && que.Length > 0){
        tempq = que;
        tempa = ans;
        ResetGame();
        selectCat = false;
    }

    exitTime = 60.0f;
}

	
/// <summary>
/// Sets Hangman.isFinished at once but reports the score only after 3 seconds.
/// </summary>
IEnumerator FinishGame (){
	Hangman.isFinished = true;
	yield return new WaitForSeconds(3.0f);
	CurrentMiniGame.Score = this.score;
    CurrentMiniGame.FinishLevel();
}
	

void  Update ()
{

    var endgame  = 0;
    Compare();
    if (win){
        ResetGame();
        // counter starts at 0, so with counterTime 3 the first three wins raise it to 3 and the
        // fourth wins the game and sets it back to 0.
        if (counter < counterTime){
            // Each solved word counts one towards counterTime.
            counter = counter + 1;
            Debug.Log("here");
        }
        else{
            counter = endgame;
            StartCoroutine(FinishGame());   
        }
    }

    // Once the timer reaches zero, this early return stops the countdown, so the check below
    // starts FinishGame only once.
    if (exitTime <= 0.0f){
        return;
    }else{
        exitTime -= 1f * Time.deltaTime;
        Hangman.TimeLeft = exitTime;
        if (exitTime <= 0){
            StartCoroutine(FinishGame());
        }
    }
}

	
void  OnGUI (){

	if ((Time.timeScale == 0) || CurrentMiniGame.Finished){
		return;
	}

    var x  = 133 ;
    var y  = 640 ;
    var z  = 123 ;
    var w  = 630 ;
    var maxX  = 789 ;
    var maxY  = 130 ;


	//resolution independece stuff
	GUI.skin = hSkin;
	// Layout is written for a 1024x768 canvas and scaled to the screen; at 2048x1536 a button at x
	// 133 lands at 266.
	GUI.matrix = Matrix4x4.Scale( new Vector3( Screen.width / 1024.0f, Screen.height / 768.0f, 1 ) );

    if (! selectCat){
        //hangman itself
        if (misses > 0){
            GUI.DrawTexture(new Rect(668, 535, 475, 36), hang[0], ScaleMode.StretchToFill, true, 0);
        }
	
        if (misses > 1){
            GUI.DrawTexture(new Rect(731, 0, 293, 540), hang[1], ScaleMode.StretchToFill, true, 0);
        }

        if (misses > 2){
            GUI.DrawTexture(new Rect(705, 72, 86, 225), hang[2], ScaleMode.StretchToFill, true, 0);
        }

        if (misses > 3){
            GUI.DrawTexture(new Rect(634, 172, 229, 244), hang[3], ScaleMode.StretchToFill, true, 0);
        }
	
	
        GUI.Label(new Rect(12, 300, 1000, 300), dummy);
        GUI.Label(new Rect(400, w - 82, 254, 86), "", "missback");
        var uoffset  = new int();
        // Four miss slots 56 pixels apart; with misses 2 the first two use the miss style and the
        // other two the free style.
        for(var i = 1; i <= 4; i++){
            if (i > misses){
                GUI.Label(new Rect(416 + uoffset, w - 82 + 16, 53, 53), "", "free");
            }else{
                GUI.Label(new Rect(416 + uoffset, w - 82 + 16, 53, 53), "", "miss");
            }
            uoffset += 56;
        }
        var offset  = new int();
        GUI.Label(new Rect(z, w, maxX, maxY), "", "back");
        foreach(var ch in buttons){
            var c  = false;
            c = IsUsed(ch);
            if (! c){
                // Clicks do nothing after a solve or at four misses; the letter is marked used
                // before FindLetter sees it.
                if (GUI.Button(new Rect(x + offset, y, 50, 50), ch.ToUpper()) && !win && misses < 4){
                    Disable(ch);
                    FindLetter(ch);
                }
            }else{
                GUI.Button(new Rect(x + offset, y, 50, 50), ch.ToUpper(), "used");
            }
            offset += 60;
        }
	
        offset = 0;
        foreach(var ch in buttons2){
            var k  = false ;
            k = IsUsed(ch);
            if (! k){
                if (GUI.Button(new Rect(x + offset, y + 60, 50, 50), ch.ToUpper()) && !win && misses < 4){
                    Disable(ch);
                    FindLetter(ch);
                }
            }else{
                GUI.Button(new Rect(x + offset, y + 60, 50, 50), ch.ToUpper(), "used");
            }
            offset += 60;
        }

        // Truncating to whole seconds makes the tick effect play once each time a second passes.
        var time = (int)exitTime;
        if (timeLeftLast != time){
            timeLeftLast = time;
            PlayEFX(timerSoundEfx);
        }


     }else{

    //real image
    GUI.DrawTexture(new Rect(240, 112, 519, 554), catdialog, ScaleMode.StretchToFill, true, 0);
	
    // A category is taken only if its array is non-empty, which keeps NewQuestion from indexing an
    // empty array.
    if (GUI.Button(new Rect(256, 185, 485, 69), "Countries", "catbutton")){
        if (countries.Length > 0){
            tempq = countries;
            tempa = countriesAns;
            ResetGame();
            selectCat = false;
        }
    }

    if (GUI.Button(new Rect(256, 260, 485, 69), "Cities", "catbutton")){
        if (cities.Length > 0){
            tempq = cities;
            tempa = citiesAns;
            ResetGame();
            selectCat = false;
        }
    }

    if (GUI.Button(new Rect(256, 335, 485, 69), "Various", "catbutton")){
        if (que.Length > 0){
            tempq = que;
            tempa = ans;
            ResetGame();
            selectCat = false;
        }
    }

    if (GUI.Button(new Rect(256, 411, 485, 69), "Persons", "catbuttonna")){
        if (persons.Length > 0){
        }
    }

    if (GUI.Button(new Rect(256, 486, 485, 69), "Cars", "catbuttonna")){
        if (cars.Length > 0){
        }
    }

    if (GUI.Button(new Rect(256, 563, 485, 69), "Movies", "catbuttonna")){
        if (movies.Length > 0){
        }
    }
    }
		

}
	
bool  IsUsed ( string a  ){
    foreach(var u in used){
        if (Equals(u, a)){
            return true;
        }
    }
    return false;
}

void  Disable ( string a  ){
    used.Push(a);
}

void  Compare (){
    // The win check keeps the word from being scored again on later frames; answer must be
    // lowercase to ever match.
    if (!win && !System.String.IsNullOrEmpty(dummy) && dummy.ToLower() == answer){
        win = true;
        // score grows by 100 per word and feeds Best Score and CurrentMiniGame, while AddScore
        // adds a separate bonus to Hangman.Score based on misses.
        this.score += 100;
        AddScore();
        PlaySFX(hitWord);
        PlayEFX(rightAnswerEfx);
        if (score > bestScore){
            ProfilePrefs.SetInt("Best Score", score);
            bestScore = score;
        }
    }
}
	

void  ResetGame (){
    Hangman.isFinished = false;
    exitTime = 60.0f;
    used  = new UnityScript.Lang.Array();
    misses = 0;
    win = false;
    NewQuestion();
}

void  AddScore (){
    Debug.Log("Adding Score");
    // A word solved with 2 misses adds 50; four or more misses add nothing.
    switch (misses)
    {
        case 0:
            Hangman.Score += 250;
            break;
        case 1:
            Hangman.Score += 100;
            break;
        case 2:
            Hangman.Score += 50;
            break;
        case 3:
            Hangman.Score += 25;
            break;    
        default:
            break;
    }
}

void  NewQuestion (){
	var l  = tempq.Length ;
	var r  = UnityEngine.Random.Range(0, l) ;
	
    question = tempq[r];
	Hangman.isFinished = false;
	Hangman.Question = question;
	
    answer = tempa[r];
	Hangman.Answer = answer;
	
    dummy = CreateDummy(tempa[r]);

}

void  PlaySFX ( AudioClip clip  ){
    audio.PlayOneShot(clip);
}

void  PlayEFX ( GameObject go  ){
    if (go){
        GameObject tempEfx  = null ;
        tempEfx = (GameObject)Instantiate(go, transform.position, Quaternion.identity);
        Destroy(tempEfx, 2);
    }
}

}
