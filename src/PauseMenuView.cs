/*
 * Sets up the in-battle pause panel. The panel pauses and resumes time, toggles music and sound
 * mutes shown by a "Close" child on each button, and leaves the battle for the menu or the world
 * map. Once the tutorial reaches step 12, leaving asks for confirmation first. Before step 2, both
 * exit buttons are greyed out and disabled.
 */
using UnityEngine;

public class PauseMenuView : MonoBehaviour
{
	public GameObject pauseMenu;
	public TouchableObject pauseButton;
	public TouchableObject resumeButton;
	public TouchableObject musicButton;
	public TouchableObject soundButton;
	public TouchableObject homeButton;
	public TouchableObject taskButton;

	void Awake () 
	{
		this.gameObject.transform.position = new Vector3(0f, 0f, -350f);

		// The Close overlays start out matching the current mute flags.
		GameObject musicClose = this.musicButton.transform.FindChild("Close").gameObject;
		musicClose.SetActive(SoundManager._isMusicClose);
		GameObject soundClose = this.soundButton.transform.FindChild("Close").gameObject;
		soundClose.SetActive(SoundManager._isSoundClose);

		pauseButton.SetClickEvent(()=>{

			SoundManager.GetInstance().Play("common_click");
			
			Pause();
		});

		resumeButton.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click");
			
			Resume();
		});

		homeButton.SetClickEvent(()=>{
			// Before tutorial step 12, the player leaves without a prompt. Either way, the
			// tutorial step is reset.
			if(TutorialsControler.GetCurrentStep() < 12)
			{
				SoundManager.GetInstance().Play("back_to_mission");
				
				LoadingView.LoadLevelAsync(SceneType.Menu, null);
				TutorialsControler.InitialTutorialStep();
			}
			else
			{
				ConfirmWindow.GetInstance().InitialWindow("You will lose War Points. Are you sure?", ()=>{
					SoundManager.GetInstance().Play("back_to_mission");
					
					LoadingView.LoadLevelAsync(SceneType.Menu, null);
					TutorialsControler.InitialTutorialStep();
				});
			}
		});

		taskButton.SetClickEvent(()=>{
			if(TutorialsControler.GetCurrentStep() < 12)
			{
				SoundManager.GetInstance().Play("back_to_mission");
				
				MissionUIControler.toMissionType = MissionUIType.TasksMap;
				LoadingView.LoadLevelAsync(SceneType.WorldScene, null);
				TutorialsControler.SetSmallStep(0);
			}
			else
			{
				ConfirmWindow.GetInstance().InitialWindow("You will lose War Points. Are you sure?", ()=>{
					SoundManager.GetInstance().Play("back_to_mission");
					
					MissionUIControler.toMissionType = MissionUIType.TasksMap;
					LoadingView.LoadLevelAsync(SceneType.WorldScene, null);
					TutorialsControler.SetSmallStep(0);
				});
			}
		});

		this.musicButton.SetClickEvent(()=>{
			GameObject musicClose = this.musicButton.transform.FindChild("Close").gameObject;
			
			SoundManager.GetInstance().Play("music_button");
			
			// The overlay is toggled first, and the mute state then follows the overlay's new
			// visibility.
			musicClose.SetActive(!musicClose.activeSelf);
			MusicManager.GetInstance().SetMute(musicClose.activeSelf);
		});

		this.soundButton.SetClickEvent(()=>{
			
			SoundManager.GetInstance().Play("music_button");
			
			GameObject soundClose = soundButton.transform.FindChild("Close").gameObject;
			
			soundClose.SetActive(!soundClose.activeSelf);
			SoundManager.SetMute(soundClose.activeSelf);
		});

		if (TutorialsControler.GetCurrentStep() < 2)
		{
			ShaderAssetManager.ChangeSpriteShader(taskButton.sprite, "GreyScale");
			ShaderAssetManager.ChangeSpriteShader(homeButton.sprite, "GreyScale");

			taskButton.isTouchAble = false;
			homeButton.isTouchAble = false;
		}
		else
		{
			// Only the shader is restored here. isTouchAble is not set on this path.
			ShaderAssetManager.ChangeSpriteShader(taskButton.sprite, "UnlitTransparentVertexColor");
			ShaderAssetManager.ChangeSpriteShader(homeButton.sprite, "UnlitTransparentVertexColor");
		}
	}

	private void Pause()
	{
		GameGlobal.SetTimeScale(false);

		pauseMenu.SetActive(true);
	}

	private void Resume()
	{
		GameGlobal.SetTimeScale(true);

		pauseMenu.SetActive(false);
	}

	public void ShowPause()
	{
		// Pausing is ignored before the game starts, after game over and in task 101100. Otherwise
		// the method toggles between pause and resume.
		if(GameFlag.hasStart == false || GameFlag.isGameOver == true || GameGlobal.currentTaskID == 101100)
			return;

		if(pauseMenu.activeSelf == true)
		{
			Resume();
		}
		else
		{
			Pause();
		}
	}
}
