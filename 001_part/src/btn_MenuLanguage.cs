/*
 * Hides the language page at start and opens it on click, first clearing both language indices to
 * -1.
 */
using UnityEngine;

[System.Serializable]
public class btn_MenuLanguage : MonoBehaviour
{
	public Transform languagePage;
    public virtual void Start()
	{
		languagePage.active = false;
	}
	
	public virtual void OnMouseUpAsButton()
	{
		Language.currentLanguage = -1;
		Language.targetLanguage = -1;
		languagePage.active = true;
	}
	
	public virtual void Main(){}
}
