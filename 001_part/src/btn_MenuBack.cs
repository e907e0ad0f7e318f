/*
 * Closes the language page, putting both language indices back to the value saved under the
 * mylanguage key.
 */
using UnityEngine;

[System.Serializable]
public class btn_MenuBack : MonoBehaviour
{
	public Transform languagePage;
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		// Both indices are reset, which undoes the -1 written when the page was opened from
		// btn_MenuLanguage.
		Language.currentLanguage = PlayerPrefs.GetInt("mylanguage");
		Language.targetLanguage = PlayerPrefs.GetInt("mylanguage");
		languagePage.active = false;
	}
	
	public virtual void Main(){}
}
