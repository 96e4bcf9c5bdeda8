/*
 * Options panel that mirrors the stored mute flags and language into its toggles and dropdown,
 * labels them in the current language, and forwards toggle changes to the sound collection.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : SimpleMenu<OptionsMenu>
{
    #region Events 
    public void OnExitPressed()
    {
        Hide();
    }

    public override void OnBackPressed()
    {
        Hide();
    } 

    public static void Toggle()
    {
        OpenClose();
    }

    /// <summary>
    /// Refreshes the controls from the saved state; it does not show the menu itself.
    /// </summary>
    public static void RefreshControls()
    { 
        UpdateToggles(); 
        UpdateDropdown();
    } 

    private static void UpdateToggles()  
    {
		// Each toggle is on when its mute flag is false, so a muted channel shows as unchecked.
		// Controls are found by name under child 0.
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("ToggleMusic").GetComponent<Toggle>().isOn = !GameControl.control.isMutedMusic;
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("ToggleMusic").GetChild(1).GetComponent<Text>().text = LanguageManager.lang.options_music;
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("ToggleSound").GetComponent<Toggle>().isOn =  !GameControl.control.isMutedSounds;
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("ToggleSound").GetChild(1).GetComponent<Text>().text = LanguageManager.lang.options_sound;
    }

    private static void UpdateDropdown()
    {
		// The dropdown index is the stored language number, so the option order must match the
		// numbering getLanguage returns.
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("Dropdown").GetComponent<Dropdown>().value = GameControl.control.getLanguage();
		Menu<OptionsMenu>.Instance.gameObject.transform.GetChild(0).Find("Dropdown").GetChild(0).GetComponent<Text>().text = LanguageManager.lang.options_language;
    }
    #endregion Events 
    public void OnToggleMusic()
    {
		// Logs the toggle state and the music mute flag before and after handing that flag to
		// setActiveMusic.
		Debug.Log (""+Menu<OptionsMenu>.Instance.gameObject.transform.GetChild (0).Find ("ToggleMusic").GetComponent<Toggle> ().isOn + "isOn3" + GameControl.control.isMutedMusic);
        Sound.soundCollection.setActiveMusic(GameControl.control.isMutedMusic); 
		Debug.Log (""+Menu<OptionsMenu>.Instance.gameObject.transform.GetChild (0).Find ("ToggleMusic").GetComponent<Toggle> ().isOn + "isOn4" + GameControl.control.isMutedMusic);
    } 
 
    public void OnToggleSound() 
    {    
		Sound.soundCollection.setActiveSounds(GameControl.control.isMutedSounds); 
    }

    public void SetLanguage(int language)
    {
         // Only UpdateToggles is re-run afterwards, so the toggle labels pick up the new
         // language's text.
         LanguageManager.lang.SetLanguage(language);
         
         UpdateToggles();
    }

}
