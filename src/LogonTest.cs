/*
 * Wires two buttons on a test logon screen. The first logs in, sets a fixed name, loads game data
 * and then opens the menu scene, each step in the previous one's callback. The second sets the
 * tutorial back to step 1.
 */
using UnityEngine;
public class LogonTest :BaseMonoBehaviour
{
	public TouchableObject superButton;
    public TouchableObject resetButton;
 
	void Awake()
	{
        superButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("button", 1);
            NetworkCenter.Login(() =>
            {
                NetworkCenter.UpdateName("cheat", 0, () =>
                    {
                        NetworkCenter.InitialGameData(()=>{
						   LoadingView.LoadLevelAsync(SceneType.Menu,null);  
						},false);
                    });
            }, true,false,true);
        });

        resetButton.SetClickEvent(() =>
        {
            SoundManager.GetInstance().Play("button", 1);
            TutorialsControler.SetStep(1);
        });
	}
}
