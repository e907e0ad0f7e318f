/*
 * A button component whose Start and click handlers have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class btn_MenuHighscore : MonoBehaviour
{
	
    public virtual void Start()
	{
	
	}
	
	public virtual void OnMouseUpAsButton()
	{
		
	}
	
	public virtual void Main(){}
}
