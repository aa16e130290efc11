/*
 * Tracks tutorial progress as a static main step and a sub-step within it, and picks dialogue from
 * two parallel jagged text tables indexed by both. Each Show method acts only when its step
 * argument equals the current step. It reads the text for the current sub-step and opens a mask
 * whose completion callback advances the sub-step before running the caller's callback. NextStep
 * moves on to the next row, resets the sub-step and reports the step through NetworkCenter;
 * InitialTutorialStep sets the step from MissionData.GetUnlockedLevelID() and a few progress
 * checks, then reports it the same way.
 */
using System;

public class TutorialsControler
{
	public TutorialsControler()
	{
	}

	public static int MaxStep = 18;

	/// <summary>
	/// Indexed as [main step][sub-step]; rows 0 to 16 exist, row 0 holds only empty strings, and a
	/// step of 17 or more finds no row.
	/// </summary>
	private static readonly string[][] _tutorialMainText = new string[][] {
		new string[]{string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,string.Empty, string.Empty},
		new string[]{"Incoming! A large group zombies has been detected. They're on their way, but we're ready to fight, sir!", "Defense system is online! We're safe for now.", "Warning! A large wave of zombies is inbound.","Zombie Titan! Nobody's been able to kill one!","The shield's down! Sir, hold on!", "You can't stop him, sir. I'll cover your retreat. Fall back! ", "Sir? Sir, wake up! Can you hear me? Sir?"},
		new string[]{"Damn, these monsters are coming from everywhere! The command center has been completely destroyed! Are we really the only ones who've escaped?", "Sir, an abandoned military base has been found up ahead. It doesn't look like it's been compromised. We're saved!","Excellent. We may have lost all of our supplies and weapons, but as long as you're able to collect some decent resources and scavenge some materials, I can help you rebuild everything!","Hey, there's no time to lose! Look! They're coming from the south-east! Please, protect us!","This is the only heliport. We need it if we're going to fight the enemy!"},
		new string[]{"The scale of the disaster is unprecedented. The virus has ravaged the entire globe. See for yourself!", "Please select the current mission area.","We can't be sure what's going to come for us, but we can't just fade away like the morning mist. We need to know what's out there. And we need to let whatever's out there know that we mean business.", "Clear out all the monsters in the area!", "Let's go!"},
		new string[]{"Kill them all!", "Congratulations, sir. You've reached the next level!", "Click 'Next' to quickly enter the next stage."},
		new string[]{"This area needs to be cleared out.", "Sir, some good news! We've finally made contact with the outside world! We can now invite other officers in the area to come and join us.", "Click here to recruit a comrade!", "It's time to go!"},
		new string[]{"This ally can increase your power and speed.", "It'll be difficult to escape this by going alone and relying on yourself.", "Click the communicator icon, then shoot like crazy!", "Let's keep fighting!"},
		new string[]{"It's time to show them what we're made of!", "Ah, the Doctor's made some improvements to the base. Let's go and take a look.", "Click the 'Base' button to return to base. "},
		new string[]{"Sir, thanks to you, our Laboratory is now up and running. Let's go and take a look at what we can do.", 
			"Let's go in!", "Each time you get a new material, you can see which devices can be developed with it here. In addition to the material, you may also need other items and some gold coins. ", "Click 'Research' to view Ramparts of different levels.", "Click 'Research' to develop this basic rampart!",
		"Here we can see how much ordinary material we have now.", "Click 'Research' to confirm."},
		new string[]{"The Laboratory's now back at full capacity! We can prepare a nice surprise for the zombies before fighting them again.","Here are the devices that you've already developed.", "Your available Refuel Points.","Nicely done. We've got through the most dangerous 8 hours. We need to find out who the instigator is. Waiting up ahead is a creature we've never encountered before."},
		new string[]{"We've just got a couple of Crystals. Let's take a look at how to use them."}, 

        new string[]{"Wow, you now have a backpack for your weapons!",  
			"Let's try out our MP5.", "You're almost there…", "Wow, your MP5 has been transformed. Let's go and try it out!"},

		new string[]{"Sir, the base is now in a very good condition! A merchant found our base and now she's moved in. If you're interested you can go and take a look at what she's got available. You can also upgrade your weapons.", 
			"Click 'Base' button"},

		new string[]{"Hey there, handsome. I've just opened my store, come and have a look. We have everything you could ever need.", "See the store over there?"}, 

		new string[]{"Welcome to the store. Here, you'll find some unexpected surprises.", "Now, we sell a total of 12 items.", "Every once in a while, I'll go and make a purchase.", "Of course, you can refresh instantly with some Gems.", "This weapon looks great! Let's buy it!", "Wow, you made a good choice! Do you need it?"},
		new string[]{"Now, let's take a look at the weapon you've just bought."},
		new string[]{"Let's equip the weapon we've just bought.", "Let's equip it.", "We could easily take on a small group of zombies with this weapon. Also, we've just got a couple of Crystals. Let's take a look at how to use them."}  

	};

	/// <summary>
	/// Supplies the second text for ShowBigTutorial. Every row has at least as many entries as the
	/// matching main-text row, so a sub-step that finds main text also finds small text; empty
	/// entries are valid values.
	/// </summary>
	private static readonly string[][] _tutorialSmallText = new string[][] {
		new string[]{string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,string.Empty, string.Empty},
		new string[]{string.Empty, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty,string.Empty, string.Empty},
		new string[]{"A virus has swept over the whole world ", 
			"It looks like this could be the only choice. A temporary base like this could provide you with a place to work and rebuild... and most importantly, to survive. ", 
			"After battles, you can not only collect gold coins and items, but also important materials that can be used to improve our technology level through research.", 
			"Don't forget the mission. You're a soldier, and wiping out the enemy is your goal.", string.Empty},
		new string[]{"If we're really going to stop this disaster and save the world, it looks like we'll have to move around. We can't just stay here, waiting to die. ", string.Empty, 
			"1. Each mission will use War Points&2. If you don't have enough War Points, you can't start the mission. &3. 1 War Point will regenerate every 5 minutes.",  string.Empty, string.Empty},
		new string[]{string.Empty,
			"1. Every time you level up, your attributes, supplies and War Points will improve.&2. The higher your level, the more functions you'll be able to unlock.&3. Most importantly, every time you level up, you'll receive great rewards!", string.Empty},
		new string[]{string.Empty,
			"1. Invite other players to help you in combat and receive a variety of upgrades.&2. Use different skills to your advantage by inviting players with different attributes and abilities.&",
			string.Empty,
			string.Empty},
		
		new string[]{string.Empty, "1.Your friend's skills and abilities can have a big effect on your performance.&2.Fight alongside different friends to take advantage of their many different skills.", string.Empty,string.Empty},
		
		new string[]{string.Empty, "1. As well as missions, all other features can also be accessed through the base.&2. Don't fight one battle after another. Check back in at the base for some surprises that'll help you!", string.Empty},
		
		new string[]{"1. Research new devices which can help you on the battlefield.&2. Collect materials to be used for research and development.&3. Materials can be salvaged after battle or purchased in the store.", string.Empty,string.Empty,string.Empty,  string.Empty, string.Empty, string.Empty},
		
		new string[]{"1. You can only deploy devices that have been developed successfully.&2. The amount of devices that can be deployed is limited by your current Refuel Points.", 
			string.Empty, string.Empty, "1. All kinds of amazing, high-tech weapons and devices can be unlocked as you progress.&2. As you progress through the game, more of the base's functions will become available to you."},
		new string[]{string.Empty},
		new string[]{string.Empty,string.Empty,string.Empty,"1. Upgrading your weapons will increase your firepower.  &2. Upgrade your weapons and to discover new functions!&3. Each upgrade will consume Crystals.&4. You can get Crystals in a variety of missions. Of course, you can also get them in the store."},
		new string[]{string.Empty,string.Empty},
		new string[]{"This girl looks pretty lively!", string.Empty},

		new string[]{"1. In the world of Zombie Evil 2, any type of item can appear in the store.&2. You can not only use gold coins, but Gems and Crystals too. Even Friend Points can be used to buy items.",
			string.Empty, string.Empty, string.Empty, string.Empty, string.Empty},
		new string[]{string.Empty},
		new string[]{"1. Now, there are four different types of weapons. Due to the limited energy supply, you can only equip one weapon of each type.&2. Each weapon has its own characteristics. Keep using them in battle and you'll slowly become familiar with them all.", string.Empty, "Fire causes huge damage to lightly armored zombies."}

	};

	/// <summary>
	/// Starts at 100, beyond every row, so until SetStep or InitialTutorialStep runs, no Show call
	/// for steps 0 to 16 matches and nothing is shown.
	/// </summary>
	private static int _currStep = 100;

	/// <summary>
	/// Index into the current row, reset to 0 by NextStep and InitialTutorialStep and increased by
	/// one each time a shown mask finishes.
	/// </summary>
	private static int _smallStep;

	public static string[] gunChangeTutorial = {"A huge pack of Hounds! Switch to your Flame Gun and wipe them all out.",
		"Flame Guns use fuel. Every second your fuel points will slowly regenerate.",
		"It's close-range weapon. Switch to the Machine Gun to keep fighting.", 
		"They're coming back! Get your Flame Gun ready!"};

	/// <summary>
	/// Empty entries keep the later texts at fixed indices.
	/// </summary>
	public static string[] gunBuyTutorial = {"Not enough firepower. Maybe we should go and buy a new weapon.", string.Empty,
		"The MP5 is too weak. Let's take a look at what's on offer in the shop.", "They don't have what we want. Click this button to refresh the shop's goods.", string.Empty,
		"This is what we need! It has enough firepower. ", string.Empty, string.Empty,
		"OK, let's equip the new weapon.", "An MP5 isn't so useful now. Return it in exchange for coins and crystals.", string.Empty};

	public static string[] deviceTutorial = {"Sir, there's a new device that we can research.", "This Cannon is an extremely powerful device!",
		string.Empty,string.Empty,string.Empty,"Great! This device will be a huge help on the battlefield."};

	public static string[][] titleTutorialText = new string[][] {
		new string[]{"Sir, all of the titles you've received so far are displayed here. You can select one of them to use as your battlefield title. ", "1. During battle, your title will combine with your friend's to produce a powerful effect.  &2. Also, during battle, you can use your comrade's active skills. "},
		new string[]{"Every title can be acquired in its own unique way. Passing missions and winning battles will make the level of your title increase. ", " The higher the level of your title, the bigger the effect it will have."}
	};

	/// <summary>
	/// Each row pairs a first line with a second one, left empty where a row has only one.
	/// </summary>
	public static string[][] gunTecTutorialText = new string[][] {
		new string[]{"You want to transform your weapons? Then come over to this place.", "Ordnance is the place to improve your weapon technology. You can use gold to upgrade your weapon technology."},
		new string[]{"Upgrading weapon technologies will improve and strengthen your weapons' capabilities and attributes. After upgrading, battles will be even more intense, so you definitely need to do it! ", string.Empty},
		new string[]{" Let's try it out!", string.Empty},
		new string[]{" OK! You need 4500 coins. Just click here to upgrade.", string.Empty},
		new string[]{"Well done! Now you can go and upgrade all of your weapons. Anytime you run into problems, come and find me!", "All of your Machine Guns' firepower and max. potential firepower levels have now increased."},
		new string[]{"It seems you’re not ready yet. No problem, just go and keep fighting to get more gold.", string.Empty}
	};

	public static string[][] gachaTutorial = new string[][]{
		new string[]{"Hey, is this our big hero? Let's relax a little and play a game! I'll give you a free try!", "There's even a casino here. Why not try your luck?"},
		new string[]{"Every day, there are 14 special prizes to be won. Use prize vouchers to get one and keep going until you have all 14 prizes. Every day you have one free chance to win! ", "As long as you have enough prize vouchers, you can always get the things you want."},
		new string[]{"Amazing luck! It looks like you already know how to play!", "Supplies are quite scarce because of the war against the zombies and the casino is still under construction. In future, more games and activities will be added."}
	};
			

	public static void NextStep()
	{
		// Moving past row 16 is allowed; the text getters then log an error and return an empty
		// string.
		_currStep++;
		_smallStep = 0;
		// Reports the new step through NetworkCenter on every call.
		NetworkCenter.UpdateTutorial(_currStep);
	}

	public static void SetStep(int step)
	{
		// Unlike NextStep, this keeps the sub-step and does not call NetworkCenter.
		_currStep = step;
	}

	public static int GetCurrentStep()
	{
		return _currStep;
	}

	public static int GetSmallStep()
	{
		return _smallStep;
	}

	private static string GetCurrentMainText()
	{
		// For example, step 4 has three entries, so sub-steps 0 to 2 return text and sub-step 3
		// logs an error and returns an empty string.
		if (_currStep < _tutorialMainText.Length && _smallStep < _tutorialMainText[_currStep].Length)
		{
			return _tutorialMainText[_currStep][_smallStep];
		}
        // The log names the step and sub-step that had no text, for example "Cannot find
        // tutorial:17,0".
        UnityEngine.Debug.LogError("Cannot find tutorial:" + _currStep + "," +  _smallStep);
		return string.Empty;
	}

	private static string GetCurrentSmallText()
	{
		// Same lookup on the second table; an empty string stored there, such as step 2 sub-step
		// 4, is returned without logging.
		if (_currStep<_tutorialSmallText.Length && _smallStep < _tutorialSmallText[_currStep].Length)
		{
			return _tutorialSmallText[_currStep][_smallStep];
		}
        UnityEngine.Debug.LogError("Cannot find tutorial:" + _currStep + "," + _smallStep);
		return string.Empty;
	}

	public static void ShowBigTutorial(int step, PersonType type, Action callBack = null, bool enableTimeScale = true)
	{
		// In the Test_Qi scene, once GameFlag.GameOverByLife() returns true, nothing is shown and
		// the callback never runs; here that check comes before the step comparison, while the
		// other Show methods test the step first.
		if (SceneController.currentScene ==  SceneType.Test_Qi && GameFlag.GameOverByLife ())
		{
			return;
		}
		// Calls for any other step are ignored without notice, so callers can ask for their own
		// step each time and only the current one shows.
		if (_currStep == step)
		{
            // Both texts are read for the current sub-step now; since the sub-step only advances
            // when the mask calls back, a second call before that shows the same entry again.
            TutorialMask.GetInstance().Show(type, GetCurrentMainText(), GetCurrentSmallText(), delegate
                {
                    // Advancing before the caller's callback lets that callback show the next
                    // entry by calling a Show method again with the same step.
                    _smallStep++;
                    if (callBack != null)
                    {
                        callBack();
                    }
                }, enableTimeScale);
		}
	}

	/// <summary>
	/// Shows only the main text, with the target rectangle passed to the mask. The small-text table is not
	/// used on this path.
	/// </summary>
	public static void ShowSmallTutorial(int step, PersonType type, Rectangle target, Action callBack = null, bool needLight = false)
	{
		if (_currStep == step)
		{
			if (SceneController.currentScene ==  SceneType.Test_Qi && GameFlag.GameOverByLife ())
			{
				return;
			}
			string mainText = GetCurrentMainText();
			// needLight and target are handed to GuideMask.Show unchanged.
			GuideMask.GetInstance().Show(type,needLight,target, mainText, delegate
            {
                // The sub-step is shared by all three Show methods, so big, small and simple calls
                // for one step walk through a single row in the order they complete.
                _smallStep++;
                if (callBack != null)
                {
                    callBack();
                }
            });
		}
	}
	
	/// <summary>
	/// Text-only guide; target may be null.
	/// </summary>
	public static void ShowSimpleTutorial(int step, PersonType type, Rectangle target = null, Action callBack = null)
	{
		// Same step match, Test_Qi check and sub-step advance as ShowSmallTutorial; only the mask
		// call differs.
		if (_currStep == step)
		{
			if (SceneController.currentScene ==  SceneType.Test_Qi && GameFlag.GameOverByLife ())
			{
				return;
			}
			// The possibly null target is passed on to ShowText as it is.
			GuideMask.GetInstance().ShowText(type, GetCurrentMainText(),target,delegate
            {
                _smallStep++;
                if (callBack != null)
                {
                    callBack();
                }
            });
		}
	}

	public static void InitialTutorialStep()
	{
        // Resetting first makes every branch start at entry 0 of its row.
        SetSmallStep(0);

        // This branch needs the step to be 1 or lower already, so the starting value of 100 never
        // takes it. With a step above 1, level 101101 goes to the next branch and lower levels
        // fall through to step 17; for example, step 100 with level 101100 ends at 17.
        if (GetCurrentStep() <= 1 && MissionData.GetUnlockedLevelID() <= 101101)
        {
            _currStep = 1;

            // This first step also sets GameGlobal.currentTaskID to 101100 and
            // MissionData.currentTask to 0.
            GameGlobal.currentTaskID = 101100;
            MissionData.currentTask = 0;
        }
        else if (MissionData.GetUnlockedLevelID() == 101101)
        {

            // From here each branch matches one exact unlocked level: 101101 gives step 2, 101102
            // gives 5, 101103 gives 7, 101105 gives 10 and 101201 gives 12.
            SetStep(2);
        }
        else if (MissionData.GetUnlockedLevelID() == 101102)
        {

            SetStep(5);
        }
        else if (MissionData.GetUnlockedLevelID() == 101103)
        {

            SetStep(7);
        }
        else if (MissionData.GetUnlockedLevelID() == 101104)
        {
            // Level 101104 gives step 8 while device 2001 has research level 0, and step 9 for any
            // other research level.
            if (UserInformation.GetDeviceResearchLevel(2001) == 0)
            {
                SetStep(8);
            }
            else
            {
                SetStep(9);
            }
            
        }
        else if (MissionData.GetUnlockedLevelID() == 101105)
        {

            SetStep(10);
        }
        else if (MissionData.GetUnlockedLevelID() == 101106)
        {
            // Level 101106 gives step 11 while gun 0 is at level 0, otherwise step 12, the same
            // step as level 101201.
            if (GameGlobal.GetGunLevel(0) == 0)
            {
                SetStep(11);
            }
            else
            {
               
                SetStep(12);
            }
        }
        else if (MissionData.GetUnlockedLevelID() == 101201)
        {
            SetStep(12);
        }
        else if (MissionData.GetUnlockedLevelID() == 101202)
        {
            // At level 101202, the step is 13 when gun 1204 is not in gunList.
            if (!UserInformation.gunList.Contains(1204))
            {
                SetStep(13);
            }
            else
            {
                // With gun 1204 the step only rises to 16; a stored step of 16 or more is kept, so
                // step 100 stays 100 here.
                if (GetCurrentStep() < 16)
                {
                    SetStep(16);
                }
            }
        }
        else
        {
            // Every other level, such as one above 101202, sets step 17, which has no text row.
            SetStep(17);
        }

		// Reports the resulting step through NetworkCenter on every run, whether or not it
		// changed.
		NetworkCenter.UpdateTutorial(GetCurrentStep());
	}

	public static void SetSmallStep(int step)
	{
		// A value past the end of the row makes the text getters log an error and return empty
		// text.
		_smallStep = step;
	}
}
