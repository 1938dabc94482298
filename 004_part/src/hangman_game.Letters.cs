using UnityEngine;
using System.Collections;

public partial class hangman_game : MonoBehaviour
{

/// <summary>
/// The hidden word: each letter of the answer becomes "_", anything else (spaces, dashes) is shown
/// as it is, so the length stays that of the answer.
/// </summary>
string  CreateDummy ( string a  ){
    var d  = a.ToCharArray();
    for(var i = 0; i < d.Length; i++){
        if (char.IsLetter(d[i])){
            d[i] = '_';
        }
    }
    return new string(d);
}

/// <summary>
/// A letter in the answer is revealed at each of its places; otherwise it counts a miss, and the
/// fourth miss loses the word and ends the game.
/// </summary>
void  FindLetter ( string a  ){
    if (answer.Contains(a)){
        var d  = dummy.ToCharArray();
        for(var i = 0; i < answer.Length; i++){
            if (answer[i].ToString() == a){
                d[i] = answer[i];
            }
        }
        dummy = new string(d);
        PlaySFX(hitLetter);
        PlayEFX(rightLetterEfx);
    }else{
        misses++;
        PlaySFX(missLetter);
        PlayEFX(wrongLetterEfx);
        if (misses >= 4){
            PlaySFX(lose);
            PlayEFX(wrongAnswerEfx);
            StartCoroutine(FinishGame());
        }
    }
}

}
