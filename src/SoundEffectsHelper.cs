/*
 * Plays one-shot sound effects and toggles the game's global mute. Other scripts reach the single
 * instance through the static Instance field, which Awake sets. Each public wrapper passes its own
 * clip field to MakeSound. MakeSound plays that clip at this object's position. MuteSound flips
 * AudioListener.volume, which affects all audio heard through the listener, not only these clips.
 */
using UnityEngine;

// Singleton for simple sound effects, with a global mute toggle
public class SoundEffectsHelper : MonoBehaviour
{
    /// <summary>
    /// This is null until Awake runs, so callers in earlier Awake methods may see null. If a second
    /// helper wakes, it logs an error and still replaces the first.
    /// </summary>
    public static SoundEffectsHelper Instance;
    
    /// <summary>
    /// Each clip field is played by exactly one wrapper method below. An unassigned field is passed
    /// to PlayClipAtPoint as it is.
    /// </summary>
    public AudioClip blipSound;
    public AudioClip bonusSound;
    public AudioClip cancelSound;
    public AudioClip gameoverSound;
    public AudioClip holdSound;
    public AudioClip jackpotSound;
    public AudioClip nudgesSound;
    public AudioClip reelSound;
    public AudioClip trailHeldSound;
    public AudioClip winCashSound;
    public AudioClip winCash2Sound;
    public AudioClip pickSound;
    public AudioClip thunderstorm;
    public AudioClip exchangeSound;
    public AudioClip loseSound;
    public AudioClip yesSound;
    public AudioClip addToBankSound;
    public AudioClip stepSound;
    public AudioClip addToTrailSound;
    public AudioClip boardMove;
    public AudioClip noSound;
    public AudioClip moveOutSound;
    public AudioClip moveInSound;
    public AudioClip extraLifeSound;
    public AudioClip questionSound;
    public AudioClip wolfWhistleSound;
    public AudioClip featureStartSound;
    public AudioClip holdActiveSound;
    public AudioClip addMatrixSound;
    public AudioClip questionPickedSound;
    public AudioClip addPlaysSound;
    public AudioClip achievementsSound;

    void Awake()
    {
        // Register the singleton
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SoundEffectsHelper!");
        }
        Instance = this;
    }
    //PUBLIC
    public void BlipSound() { MakeSound(blipSound); }

    public void BonusSound() { MakeSound(bonusSound); }

    public void CancelSound() {MakeSound(cancelSound); }

    public void GameOverSound() { MakeSound(gameoverSound); }

    public void HoldSound(){ MakeSound(holdSound); }

    public void JackpotSound() {MakeSound(jackpotSound); }

    public void NudgesSound() {MakeSound(nudgesSound); }

	public void ReelSound() {MakeSound(reelSound); }

    public void TrailHeldSound() { MakeSound(trailHeldSound); }

    public void WinCashSound() { MakeSound(winCashSound); }

    public void WinCash2Sound() { MakeSound(winCash2Sound); }

    public void PickSound() { MakeSound(pickSound); }

    public void ThunderStormSound() { MakeSound(thunderstorm); }

    public void ExchangeSound() { MakeSound(exchangeSound); }

    public void LoseSound() { MakeSound(loseSound); }

    public void YesSound() {MakeSound(yesSound); }

    public void AddToBankSound() {MakeSound(addToBankSound); }

    public void StepSound() { MakeSound(stepSound); }

    public void AddToTrailSound() { MakeSound(addToTrailSound); }

    public void BoardMoveSound() { MakeSound(boardMove); }

    public void NoSound() { MakeSound(noSound); }

    public void MoveInSound() {MakeSound (moveInSound);  }

    public void MoveOutSound() { MakeSound(moveOutSound); }

    public void ExtraLifeSound() { MakeSound(extraLifeSound); }

    public void QuestionSound() { MakeSound(questionSound); }

    public void  WolfWhistleSound() { MakeSound(wolfWhistleSound); }

    public void FeatureStartSound() { MakeSound(featureStartSound); }

    public void HoldActiveSound() { MakeSound(holdActiveSound); }

    public void AddMatrixSound() { MakeSound(addMatrixSound); }

    public void QuestionPickedSound() { MakeSound(questionPickedSound); }

    public void AddPlaysSound() { MakeSound(addPlaysSound); }

    public void AchievementSound() { MakeSound(achievementsSound); }

    /// <summary>
    /// Volume is treated as muted only when it is exactly 0. Any other level, such as 0.5 set
    /// elsewhere, goes to 0, and the next call sets it to 1 rather than back to 0.5.
    /// </summary>
    public void MuteSound(){

        if (AudioListener.volume == 0.00f)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0.00f;
        }
    }
    //PRIVATE

    private void MakeSound(AudioClip originalClip)
    {
        // PlayClipAtPoint spawns a temporary audio source that is cleaned up after the clip ends.
        // Repeated calls overlap instead of cutting each other off.
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }
    
}
