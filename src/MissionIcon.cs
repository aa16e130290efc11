/*
 * A floating world-map icon for one mission type and series. Update bobs it up and down between y
 * 6 and 19 at 14 units per second. A tap starts CheckRussiaVersion, which waits for extra assets
 * once the unlocked level id reaches 102101. It then records this icon's type as selectedType and
 * raises SelectMission for its series.
 */
using System;
using System.Collections;
using UnityEngine;

public class MissionIcon : BaseMonoBehaviour
{
    public TaskType type;

    public Sprite icon;

    public NativeTextSprite countryName;

    public int series = 1;

    private float _deltaY = 15f;

    private int _direction = -1;

    private void Awake()
    {
        // The int overload gives -10 to 14, so icons start out of step with each other; a start
        // below 6 turns upward on the first frame.
        this._deltaY = UnityEngine.Random.Range(-10, 15);
        base.touchableObject.SetClickEvent(delegate(TouchWrapper w)
        {
            SoundManager.GetInstance().Play("back_to_mission", 1f);
            this.HandleCheckVersion();
        });
        if (this.type == TaskType.KeyMission)
        {
            this.countryName.text = MissionData.GetCountryName(this.series);
        }
    }

    private void HandleCheckVersion()
    {
        // If a download fires this callback, the coroutine is stopped and restarted by name. The
        // string-based StartCoroutine is what lets StopCoroutine("CheckRussiaVersion") stop it.
        DynamicResources.downloadCallBack = delegate
        {
            MainThreadRunner.StopAllCoro();
            base.StopCoroutine("CheckRussiaVersion");
            base.StartCoroutine("CheckRussiaVersion");
        };
        base.StartCoroutine("CheckRussiaVersion");
    }

    private IEnumerator CheckRussiaVersion()
    {
        // Compares packed task ids, so this holds for every id from 102101 upward.
        if (MissionData.GetUnlockedLevelID() >= 102101)
        {
            AssetDownLoadControl.downLoadRussiaAssetsInGame = true;
            yield return AssetDownLoadControl.LoadRussiaAssets();
            AssetDownLoadControl.downLoadRussiaAssetsInGame = false;
        }

        MissionData.selectedType = this.type;
        MissionUIControler.SelectMission(this.series);
        yield return true;
        // The callback is cleared only after the mission has been selected, so a download
        // finishing before then still restarts the check.
        DynamicResources.downloadCallBack = null;
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this._deltaY > 19f)
        {
            this._direction = -1;
        }
        else if (this._deltaY < 6f)
        {
            this._direction = 1;
        }

        // At 60 fps each frame moves about 0.23 units; the direction flips once the value passes
        // 19 or drops below 6.
        this._deltaY += 14f * Time.deltaTime * this._direction;
        this.icon.transform.localPosition = new Vector3(0f, this._deltaY, 0f);
    }
}
