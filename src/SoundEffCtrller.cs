using UnityEngine;

/// <summary>
/// Each public method plays one clip through the AudioSource on this GameObject, so that object
/// needs an AudioSource component.
/// </summary>
[System.Serializable]
public class SoundEffCtrller : MonoBehaviour { 
	/*
	 *  Name:       Start
	 *  Desc:       send the parameter "SOUNDEFFCTRLLER" to the game object,
     *              which marks it. 
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  Start() { 
		// SendMessage with default options logs an error if no component on this GameObject has a
		// setSoundCtrllerName method. Keep the receiver on the same object as this script.
		gameObject.SendMessage("setSoundCtrllerName",SoundCtrllerName.SOUNDEFFCTRLLER); 
	}

    /// <summary>
    /// Clips are assigned in the Inspector. Each field is read only by the play method of the
    /// matching name.
    /// </summary>
    public AudioClip ghostAttackClip;
    public AudioClip ghostDeadClip;
    public AudioClip ghostWoundClip;
    public AudioClip reaverAttackClip;
    public AudioClip reaverDeadClip;
    public AudioClip reaverWoundClip;
    public AudioClip satanAppearClip;
    public AudioClip satanDeadClip;
    public AudioClip satanWoundClip;
    public AudioClip bigSheepClip;
    public AudioClip smallSheepClip;
    public AudioClip skltAttackClip;
    public AudioClip skltDeadClip;
    public AudioClip skltMgAttackClip;
    public AudioClip skltWoundClip;
    public AudioClip spiderAttackClip;
    public AudioClip spiderDeadClip;
    public AudioClip spiderWoundClip;
    public AudioClip vampAppearClip;
    public AudioClip vampDeadClip;
    public AudioClip vampWoundClip;
    public AudioClip zmbAttackClip;
    public AudioClip zmbDeadClip;
    public AudioClip panZmbWoundClip;
    public AudioClip shdZmbWoundClip;
    public AudioClip zmbWoundClip;
    public AudioClip zmbDogAttackClip;
    public AudioClip zmbDogDeadClip;
    public AudioClip zmbDogWoundClip;
    public AudioClip addHealthClip;
    public AudioClip gameWaveClip;
    public AudioClip mapToBattleClip;
    public AudioClip metalBtnClip;
    public AudioClip platicBtnClip;
    public AudioClip scoreClip;
    public AudioClip wepLevUp1Clip;
    public AudioClip wepLevUp2Clip;
	public AudioClip winCloseClip;
	public AudioClip winOpenClip;
	public AudioClip blzdDeadClip;
	public AudioClip blzdSpeakClip;
	public AudioClip blzdWoundClip;
    public AudioClip iceDeadClip;
	public AudioClip iceSpeakClip;
	public AudioClip iceWoundClip;
	public AudioClip lgtingDeadClip;
	public AudioClip lgtingSpeakClip;
	public AudioClip lgtingWoundClip;
	public AudioClip rainDeadClip;
	public AudioClip rainSpeakClip;
	public AudioClip rainWoundClip;
	public AudioClip theOneDeadClip;
	public AudioClip theOneSpeakClip;
	public AudioClip theOneWoundClip;
	public AudioClip theRockDeadClip;
	public AudioClip theRockSpeakClip;
	public AudioClip theRockWoundClip;
	public AudioClip goldClip;
	public AudioClip tokenClip;
	public AudioClip shieldClip;
    public AudioClip zxcClip;
	public AudioClip treasureboxwoundClip;
	public AudioClip treasureboxopenClip;
    public AudioClip activeSkillClip;
    public AudioClip frostClip;
    public AudioClip furyClip;
    public AudioClip speedUpClip;

	public AudioClip chigoTyWiterClip;
	public AudioClip destEagleClip;
	public AudioClip gatlingClip;
	public AudioClip m4a1Clip;
	public AudioClip shotgunClip;
	public AudioClip svdClip;

	
	/*
	 *  Name:       playGhostAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playGhostAttackClip () {
		// PlayOneShot layers the clip over any sound already playing on the same AudioSource
		// instead of cutting it off. Rapid attacks, wounds and deaths can therefore overlap.
		audio.PlayOneShot(ghostAttackClip);
	}
	
	/*
	 *  Name:       playGhostDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playGhostDeadClip () {
		audio.PlayOneShot(ghostDeadClip);
	}
	
	/*
	 *  Name:       playGhostWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playGhostWoundClip () {
		audio.PlayOneShot(ghostWoundClip);
	}

	/*
	 *  Name:       playReaverAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playReaverAttackClip () {
		audio.PlayOneShot(reaverAttackClip);
	}
	
	/*
	 *  Name:       playReaverDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playReaverDeadClip () {
		audio.PlayOneShot(reaverDeadClip);
	}
	
	/*
	 *  Name:       playReaverWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playReaverWoundClip () {
		audio.PlayOneShot(reaverWoundClip);
	}
	
	/*
	 *  Name:       playSatanAppearClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playSatanAppearClip () {
		// Boss "Appear" and "Speak" clips go through the same shared AudioSource as ordinary
		// monster sounds, so they mix rather than take priority.
		audio.PlayOneShot(satanAppearClip);
	}
	
	/*
	 *  Name:       playSatanDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playSatanDeadClip () {
		audio.PlayOneShot(satanDeadClip);
	}
	
	/*
	 *  Name:       playSatanWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void  playSatanWoundClip () {
		audio.PlayOneShot(satanWoundClip);
	}

	/*
	 *  Name:       playBigSheepClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playBigSheepClip(){
		// The sheep clips follow the same pattern: one clip per method and no state kept between
		// calls.
		audio.PlayOneShot(bigSheepClip);
	}
	
	/*
	 *  Name:       playSmallSheepClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSmallSheepClip(){
		audio.PlayOneShot(smallSheepClip);
	}
	
	/*
	 *  Name:       playSkltAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSkltAttackClip(){
		audio.PlayOneShot(skltAttackClip);
	}
	
	/*
	 *  Name:       playSkltDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSkltDeadClip(){
		audio.PlayOneShot(skltDeadClip);
	}
	
	/*
	 *  Name:       playSkltMgAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSkltMgAttackClip(){
		audio.PlayOneShot(skltMgAttackClip);
	}
	
	/*
	 *  Name:       playSkltWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSkltWoundClip(){
		audio.PlayOneShot(skltWoundClip);
	}

	/*
	 *  Name:       playSpiderAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSpiderAttackClip(){
		audio.PlayOneShot(spiderAttackClip);
	}
	
	/*
	 *  Name:       playSpiderDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSpiderDeadClip(){
		audio.PlayOneShot(spiderDeadClip);
	}
	
	/*
	 *  Name:       playSpiderWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playSpiderWoundClip(){
		audio.PlayOneShot(spiderWoundClip);
	}

	/*
	 *  Name:       playVampAppearClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playVampAppearClip(){
		audio.PlayOneShot(vampAppearClip);
	}
	
	/*
	 *  Name:       playVampDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playVampDeadClip(){
		audio.PlayOneShot(vampDeadClip);
	}
	
	/*
	 *  Name:       playVampWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playVampWoundClip(){
		audio.PlayOneShot(vampWoundClip);
	}

	/*
	 *  Name:       playZmbAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbAttackClip(){
		audio.PlayOneShot(zmbAttackClip);
	}
	
	/*
	 *  Name:       playZmbDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbDeadClip(){
		audio.PlayOneShot(zmbDeadClip);
	}
	
	/*
	 *  Name:       playPanZmbWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playPanZmbWoundClip(){
		audio.PlayOneShot(panZmbWoundClip);
	}
	
	/*
	 *  Name:       playShdZmbWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playShdZmbWoundClip(){
		audio.PlayOneShot(shdZmbWoundClip);
	}
	
	/*
	 *  Name:       playZmbWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbWoundClip(){
		audio.PlayOneShot(zmbWoundClip);
	}

	/*
	 *  Name:       playZmbDogAttackClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbDogAttackClip(){
		audio.PlayOneShot(zmbDogAttackClip);
	}
	
	/*
	 *  Name:       playZmbDogDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbDogDeadClip(){
		audio.PlayOneShot(zmbDogDeadClip);
	}
	
	/*
	 *  Name:       playZmbDogWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playZmbDogWoundClip(){
		audio.PlayOneShot(zmbDogWoundClip);
	}

	/*
	 *  Name:       playAddHealthClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playAddHealthClip(){
		// Pickup, wave, map and menu sounds share the one AudioSource with combat sounds. Volume
		// and pitch set on that source apply to all of them alike.
		audio.PlayOneShot(addHealthClip);
	}
	
	/*
	 *  Name:       playGameWaveClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playGameWaveClip(){
		audio.PlayOneShot(gameWaveClip);
	}
	
	/*
	 *  Name:       playMapToBattleClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playMapToBattleClip(){
		audio.PlayOneShot(mapToBattleClip);
	}
	
	/*
	 *  Name:       playMetalBtnClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playMetalBtnClip(){
		// There are two button sounds, metal and plastic. Callers choose between them; this class
		// does not.
		audio.PlayOneShot(metalBtnClip);
	}
	
	/*
	 *  Name:       playPlaticBtnClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playPlaticBtnClip(){
		audio.PlayOneShot(platicBtnClip);
	}
	
	/*
	 *  Name:       playScoreClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playScoreClip(){
		audio.PlayOneShot(scoreClip);
	}
	
	/*
	 *  Name:       playWepLevUp1Clip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playWepLevUp1Clip(){
		// There are two separate level-up clips, and callers decide which one fits.
		audio.PlayOneShot(wepLevUp1Clip);
	}
	
	/*
	 *  Name:       playWepLevUp2Clip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playWepLevUp2Clip(){
		audio.PlayOneShot(wepLevUp2Clip);
	}
	
	/*
	 *  Name:       playWinCloseClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public void playWinCloseClip(){
		audio.PlayOneShot(winCloseClip);
	}

	/*
	 *  Name:       playWinOpenClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playWinOpenClip(){
		audio.PlayOneShot(winOpenClip);
	}

	/*
	 *  Name:       playBlzdDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playBlzdDeadClip(){
		// The "Speak" clips stand beside the Dead and Wound clips for each hero, so each of
		// them has three events.
		audio.PlayOneShot(blzdDeadClip);
	}
	
	/*
	 *  Name:       playBlzdSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playBlzdSpeakClip(){
		audio.PlayOneShot(blzdSpeakClip);
	}
	
	/*
	 *  Name:       playBlzdWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playBlzdWoundClip(){
		audio.PlayOneShot(blzdWoundClip);
	}
	
	/*
	 *  Name:       playIceDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playIceDeadClip(){
		audio.PlayOneShot(iceDeadClip);
	}
	
	/*
	 *  Name:       playIceSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playIceSpeakClip(){
		audio.PlayOneShot(iceSpeakClip);
	}
	
	/*
	 *  Name:       playIceWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playIceWoundClip(){
		audio.PlayOneShot(iceWoundClip);
	}
	
	/*
	 *  Name:       playLgtingDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playLgtingDeadClip(){
		audio.PlayOneShot(lgtingDeadClip);
	}
	
	/*
	 *  Name:       playLgtingSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playLgtingSpeakClip(){
		audio.PlayOneShot(lgtingSpeakClip);
	}
	
	/*
	 *  Name:       playLgtingWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playLgtingWoundClip(){
		audio.PlayOneShot(lgtingWoundClip);
	}

	/*
	 *  Name:       playRainDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playRainDeadClip(){
		audio.PlayOneShot(rainDeadClip);
	}
	
	/*
	 *  Name:       playRainSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playRainSpeakClip(){
		audio.PlayOneShot(rainSpeakClip);
	}
	
	/*
	 *  Name:       playRainWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playRainWoundClip(){
		audio.PlayOneShot(rainWoundClip);
	}

	/*
	 *  Name:       playTheOneDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playTheOneDeadClip(){
		audio.PlayOneShot(theOneDeadClip);
	}
	
	/*
	 *  Name:       playTheOneSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playTheOneSpeakClip(){
		audio.PlayOneShot(theOneSpeakClip);
	}
	
	/*
	 *  Name:       playTheOneWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playTheOneWoundClip(){
		audio.PlayOneShot(theOneWoundClip);
	}

	/*
	 *  Name:       playTheRockDeadClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playTheRockDeadClip(){
		audio.PlayOneShot(theRockDeadClip);
	}
	
	/*
	 *  Name:       playTheRockSpeakClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playTheRockSpeakClip(){
		audio.PlayOneShot(theRockSpeakClip);
	}
	
	/*
	 *  Name:       playTheRockWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playTheRockWoundClip(){
		audio.PlayOneShot(theRockWoundClip);
	}
	
	/*
	 *  Name:       playGoldClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playGoldClip(){
		audio.PlayOneShot(goldClip);
	}
	
	/*
	 *  Name:       playTokenClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */	
	public void playTokenClip(){
		audio.PlayOneShot(tokenClip);
	}

	/*
	 *  Name:       playShieldClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playShieldClip(){
		audio.PlayOneShot(shieldClip);
	}

	/*
	 *  Name:       playZxcClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playZxcClip(){
		// The method name follows the field name as written.
		audio.PlayOneShot(zxcClip);
	}

	/*
	 *  Name:       playTreasureboxWoundClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playTreasureboxWoundClip(){
		// The field is named treasureboxwoundClip, in lower case, while the method uses
		// TreasureboxWound. Renaming either one breaks the serialized Inspector link for the
		// field.
		audio.PlayOneShot(treasureboxwoundClip);
	}
	
	/*
	 *  Name:       playTreasureboxOpenClip
	 *  Desc:       
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */		
	public void playTreasureboxOpenClip(){
		audio.PlayOneShot(treasureboxopenClip);
	}

	/// <summary>
	/// Like the methods above, these skill and weapon methods take no arguments. A missing clip can
	/// only be fixed by assigning it in the Inspector.
	/// </summary>
	public void playActiveSkillClip(){
		audio.PlayOneShot(activeSkillClip);
	}

	public void playFrostClip(){
		audio.PlayOneShot(frostClip);
	}

	public void playFuryClip(){
		audio.PlayOneShot(furyClip);
	}
		 	
	public void playSpeedUpClip(){
		audio.PlayOneShot(speedUpClip);
	}

	/// <summary>
	/// Weapon fire clips are played as one-shots, so repeated calls during automatic fire stack on
	/// top of each other.
	/// </summary>
	public void playChigoTyWiterClip(){
		audio.PlayOneShot(chigoTyWiterClip);
	}

	public void playDestEagleClip(){
		audio.PlayOneShot(destEagleClip);
	}

	public void playGatlingClip(){
		audio.PlayOneShot(gatlingClip);
	}

	public void playM4a1Clip(){
		audio.PlayOneShot(m4a1Clip);
	}

	public void playShotgunClip(){
		audio.PlayOneShot(shotgunClip);
	}
	
	public void playSvdClip(){
		audio.PlayOneShot(svdClip);
	}

}
