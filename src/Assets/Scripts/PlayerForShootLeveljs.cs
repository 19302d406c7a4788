/*
 * Runs the player in a timed shooting level: the player turns toward the mouse, moves while the
 * left button is held, fires missiles on right click and is knocked back by bombs. Start resets
 * the shared GS values for a 60-second round, looks up sounds and scene objects by name, then
 * launches three coroutines. Animate cycles sprite frames and counts down the stumble, RunTimer
 * ticks the clock and per-second cooldowns and ends the round, and CreateBombs spawns bombs and
 * tracking bombs. Update and the coroutines do nothing while GS.GamePaused is 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityObject = UnityEngine.Object;

[Serializable]
public class PlayerForShootLeveljs : MonoBehaviour
{
    public int CurrentScreen;
    public Camera PlayerCamera;
    public Vector3 TargetPosition;
    public int TargetReached;
    public bool stopDead;
    /// <summary>
    /// Set to 4 by a bomb hit and lowered by one every 0.15 s in Animate; while it is above zero,
    /// holding the left button does not move the player.
    /// </summary>
    public int PlayerStumble;
    /// <summary>
    /// Scales forward speed; Update keeps it between 0 and 1.8, with Space holding a floor of 0.6.
    /// </summary>
    public float SpeedMultiplier;
    public GameObject SpeechText;
    public GameObject TimeOverMsg;
    public GameObject EnemyDecal;
    public GameObject BoosterTrail;
    public GameObject Missile;
    public GameObject SndPlayer;
    public SoundPlayerjs SndPlayerjs;
    public GameObject MoneyFading;
    public int ScaleCounter;
    public int texno;
    public int inc;
    public int AcceleratorMoveSpeed;
    public int AcceleratorRotateSpeed;
    public AudioSource sndNoStart;
    public AudioSource sndEnemyHit;
    public AudioSource sndDryFire;
    public AudioSource sndShoot;
    public AudioSource sndBrake;
    public AudioSource sndStartEngine;
    public AudioSource sndBooster;
    /// <summary>
    /// Extra speed added to SpeedMultiplier in MovePlayer; Tab sets it to 10 and each boosted
    /// MovePlayer call removes 0.5.
    /// </summary>
    public float EngineBooster;
    /// <summary>
    /// Seconds left before Tab can boost again; set to 5 and counted down in RunTimer.
    /// </summary>
    public int UseEngineBooster;
    public GameObject Cursor;
    /// <summary>
    /// Keeps the no-start sound from replaying each frame while stumbling; RunTimer clears it on
    /// its next one-second tick.
    /// </summary>
    public int NoStartSound;
    /// <summary>
    /// Frames since the left button was released; 0 means the brake sound has not yet played for
    /// this release.
    /// </summary>
    public int BrakeSoundTime;
    public int StartEngineSoundTime;
    public int FullSpeedTimeCount;
    public int ShootTimeCount;
    public GameObject Bomb;
    public GameObject TrackBomb;

    public PlayerForShootLeveljs()
    {
        this.texno = 1;
        this.inc = 1;
    }

    public virtual void Start()
    {
        // A round lasts 60 one-second ticks of RunTimer, and DemoTime counts the ticks played.
        GS.TimeMax = 60;
        GS.TimeCurrent = GS.TimeMax;
        GS.DemoTime = 0;
        Screen.showCursor = false;
        this.Cursor = GameObject.Find("Cursor");
        GS.BonusBombShoot = 0;
        this.PlayerCamera = Camera.main;
        GS.SpeedMultiplier = 1;
        // Starts the money display at the current balance so it does not count up from its default
        // of 0.
        MoneyGUIjs MoneyGUIscript = GameObject.Find("MoneyGUI").GetComponent("MoneyGUIjs") as MoneyGUIjs;
        MoneyGUIscript.ScreenValue = GS.PlayerMoney;
        // These lookups go by scene object name, so each named object, with an AudioSource, must
        // exist in the scene.
        this.sndBrake = GameObject.Find("Brake").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndStartEngine = GameObject.Find("StartEngine").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndNoStart = GameObject.Find("NoStart").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndBooster = GameObject.Find("Booster").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndEnemyHit = GameObject.Find("EnemyHit").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndShoot = GameObject.Find("Shoot").GetComponent(typeof(AudioSource)) as AudioSource;
        this.sndDryFire = GameObject.Find("DryFire").GetComponent(typeof(AudioSource)) as AudioSource;
        this.SndPlayer = GameObject.Find("SoundPlayer");
        this.SndPlayerjs = GameObject.Find("SoundPlayer").GetComponent(typeof(SoundPlayerjs)) as SoundPlayerjs;
        this.NoStartSound = 0;
        this.BrakeSoundTime = 0;
        this.audio.Play();
        // All three coroutines loop for the life of this object and each checks GS.GamePaused
        // itself.
        this.StartCoroutine(this.Animate());
        this.StartCoroutine(this.RunTimer());
        this.StartCoroutine(this.CreateBombs());
        GS.LevelSetup = 1;
        this.EngineBooster = 0;
        this.UseEngineBooster = 0;
    }

    public virtual void Update()
    {
        // GetPoint(0) is the ray's origin, the point on the camera's near plane under the mouse;
        // its height is replaced with the player's so the turn below stays level.
        Vector3 Mpos = this.PlayerCamera.ScreenPointToRay(Input.mousePosition).GetPoint(0f);
        Mpos.y = this.transform.position.y;
        Vector3 SC2 = Mpos;
        SC2.y = 6.2f;
        // The cursor is moved before the pause check, so it keeps following the mouse while the
        // menu is open.
        this.Cursor.transform.position = SC2;
        if (GS.GamePaused == 1)
            return;
        Quaternion qtto = Quaternion.LookRotation(Mpos - this.transform.position);
        // Slerp by rate times deltaTime eases the heading toward the mouse instead of snapping to
        // it.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, qtto, GS.PlayerRotateSpeed * Time.deltaTime);
        // Right-click fires one missile per press from the player's position and heading, and the
        // clone is destroyed after 2.5 seconds.
        if (Input.GetMouseButtonDown(1))
        {
            this.sndShoot.Play();
            GameObject clonedMissile = UnityObject.Instantiate(this.Missile, this.transform.position, this.transform.rotation) as GameObject;
            UnityObject.Destroy(clonedMissile, 2.5f);
        }
        // Escape pauses the game and shows the menu, its two buttons and the tip box, turning
        // their colliders on as well.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GS.GamePaused = 1;
            GameObject.Find("MenuScreen").renderer.enabled = true;
            GameObject.Find("btnPlay").renderer.enabled = true;
            GameObject.Find("btnQuit").renderer.enabled = true;
            GameObject.Find("MenuScreen").collider.enabled = true;
            GameObject.Find("btnPlay").collider.enabled = true;
            GameObject.Find("btnQuit").collider.enabled = true;
            GameObject.Find("TipBox").renderer.enabled = true;
        }
        if (Input.GetMouseButton(0))
        {
            // Space eases speed down by 0.01 a frame to a floor of 0.6; since the floor is applied
            // after the subtraction, a stopped player is lifted straight to 0.6. The engine loop
            // is muted and the start-engine sound set to full.
            if (Input.GetKey(KeyCode.Space))
            {
                this.StartEngineSoundTime = 0;
                this.BrakeSoundTime = 0;
                this.SpeedMultiplier -= 0.01f;
                if (!(this.SpeedMultiplier >= 0.6f))
                    this.SpeedMultiplier = 0.6f;
                this.sndStartEngine.volume = 1f;
                this.audio.volume = 0f;
                GS.CursorRotateSpeed = 2;
            }
            else
            {
                this.BrakeSoundTime = 0;
                // While stumbling, pressing plays the no-start sound once until NoStartSound
                // clears, and returns before MovePlayer, so the player does not move.
                if (this.PlayerStumble > 0)
                {
                    if (this.NoStartSound == 0)
                    {
                        this.sndNoStart.Play();
                        this.NoStartSound = 1;
                    }
                    return;
                }
                // Speed restarts at 0.8 and climbs 0.2 a frame to 1.8 (0.8, 1.0, ... 1.8 over six
                // frames); the last check absorbs float drift above 1.8.
                if (!(this.SpeedMultiplier > 0))
                    this.SpeedMultiplier = 0.8f;
                if (!(this.SpeedMultiplier >= 1.8f))
                    this.SpeedMultiplier += 0.2f;
                if (!(this.SpeedMultiplier <= 1.8f))
                    this.SpeedMultiplier = 1.8f;
                // Engine volume follows speed, so 1.8 gives 0.8 and 0.9 gives 0.4; cursor spin
                // runs from 5 at speed 0 to 10 at 1.8.
                this.audio.volume = this.SpeedMultiplier / 1.8f * 0.8f;
                this.sndStartEngine.volume = 0f;
                GS.CursorRotateSpeed = 5 + this.SpeedMultiplier * 5f / 1.8f;
                if (Input.GetKey(KeyCode.Tab))
                {
                    // A boost starts only when the five-second cooldown has run out, so holding
                    // Tab does not retrigger it.
                    if (this.UseEngineBooster == 0)
                    {
                        this.UseEngineBooster = 5;
                        this.EngineBooster = 10f;
                        this.sndBooster.Play();
                    }
                }
            }
            this.MovePlayer();
        }
        else if (GS.FuelCurrent > 2)
        {
            // Speed falls 0.2 a frame and is clamped at 0, so from 1.8 it reaches 0 in about nine
            // frames.
            if (!(this.SpeedMultiplier <= 0))
                this.SpeedMultiplier -= 0.2f;
            if (!(this.SpeedMultiplier >= 0))
                this.SpeedMultiplier = 0f;
            this.audio.volume = 0f;
            // The brake sound plays only on the first released frame; pressing again resets the
            // counter.
            if (this.BrakeSoundTime == 0)
                this.sndBrake.Play();
            ++this.BrakeSoundTime;
            // The else pairs with the inner if: for the first 19 released frames the player coasts
            // at the falling speed, or drifts back 5 units a second once stopped, and after that
            // it stays put.
            if (this.BrakeSoundTime < 20)
                if (this.SpeedMultiplier == 0)
                    this.transform.Translate(Vector3.back * 5f * Time.deltaTime);
                else
                    this.MovePlayer();
            this.StartEngineSoundTime = 0;
            // Cursor spin stops while braking.
            GS.CursorRotateSpeed = 0;
        }
    }

    public virtual void MovePlayer()
    {
        // Distance per frame is PlayerMoveSpeed times (speed + booster) times deltaTime; a full
        // boost of 10 on top of 1.8 moves about 6.6 times as far as speed alone.
        this.transform.Translate(Vector3.forward * GS.PlayerMoveSpeed * (this.SpeedMultiplier + this.EngineBooster) * Time.deltaTime);
        if (this.EngineBooster > 0)
        {
            // The booster starts at 10 and drops by exactly 0.5, so the remainder test holds on
            // each of the 20 boosted calls and a one-second trail is left every boosted frame.
            this.EngineBooster -= 0.5f;
            if (this.EngineBooster % 0.5f == 0)
            {
                GameObject bTrail = UnityObject.Instantiate(this.BoosterTrail, this.transform.position, Quaternion.identity) as GameObject;
                UnityObject.Destroy(bTrail, 1);
            }
        }
        if (this.EngineBooster < 0)
            this.EngineBooster = 0;
    }

    public virtual void OnTriggerEnter(Collider myTrigger)
    {
        GameObject KillObj = myTrigger.gameObject;
        string Mytag = KillObj.tag;
        // Exact tag match, unlike the missiles' substring tests; only bomb and trackbomb objects
        // knock the player back.
        if (Mytag == "bomb" || Mytag == "trackbomb")
        {
            this.PlayerHitsEnemy(KillObj);
        }
    }

    public virtual void PlayerHitsEnemy(GameObject obj)
    {
        this.sndEnemyHit.Play();
        // Unity defers Destroy to the end of the frame, so obj's position is still readable below.
        UnityObject.Destroy(obj);
        Vector3 vectorClone = new Vector3();
        vectorClone.x = obj.transform.position.x;
        vectorClone.z = obj.transform.position.z;
        vectorClone.y = 2;
        GameObject decalObj = UnityObject.Instantiate(this.EnemyDecal, vectorClone, Quaternion.identity) as GameObject;
        UnityObject.Destroy(decalObj, 2);
        this.TargetPosition = this.transform.position;
        // Pushes the player 2 units back along its heading and blocks driving for 4 Animate ticks,
        // about 0.6 seconds.
        this.transform.Translate(Vector3.back * 2);
        this.PlayerStumble = 4;
        // Each hit cancels one kill counted toward the next money bonus, never going below 0.
        GS.BonusBombShoot--;
        if (GS.BonusBombShoot < 0)
            GS.BonusBombShoot = 0;
    }

    public virtual IEnumerator Animate()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.15f);
            if (GS.GamePaused == 0)
            {
                if (this.PlayerStumble > 0)
                    this.PlayerStumble--;
                // Frames run Cabby2, Cabby3, Cabby4, then reset to 0 so the next tick loads
                // Cabby1; the number is not padded.
                this.texno += this.inc;
                string texnostr = null;
                texnostr = this.texno.ToString();
                this.renderer.material.mainTexture = Resources.Load(RuntimeServices.op_Addition("Cabby/Cabby", texnostr), typeof(Texture2D)) as Texture2D;
                if (this.texno == 4)
                    this.texno = 0;
            }
        }
    }

    public virtual IEnumerator RunTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (GS.GamePaused == 0)
            {
                // Clock and per-second cooldowns advance only while unpaused.
                GS.DemoTime++;
                GS.TimeCurrent--;
                if (this.NoStartSound > 0)
                    this.NoStartSound--;
                if (this.UseEngineBooster > 0)
                    this.UseEngineBooster--;
                if (this.ShootTimeCount > 0)
                    this.ShootTimeCount--;
                // When time runs out the game pauses, the time-over message shows for 5 seconds
                // over a darkened scene, and after those 5 seconds the LevelWon scene loads.
                if (!(GS.TimeCurrent > 0))
                {
                    GS.GamePaused = 1;
                    GS.UpdateDemoTime();
                    GameObject TA = UnityObject.Instantiate(this.TimeOverMsg, this.transform.position, Quaternion.identity) as GameObject;
                    UnityObject.Destroy(TA, 5);
                    GameObject.Find("Water").renderer.material.color = Color.black;
                    GameObject.Find("TopScene").renderer.material.color = Color.black;
                    int waitcount = 0;
                    // Waiting inside this coroutine holds back further ticks, and the wait ignores
                    // GamePaused.
                    while (waitcount < 5)
                    {
                        yield return new WaitForSeconds(1);
                        waitcount++;
                    }
                    Application.LoadLevel("LevelWon");
                }
            }
        }
    }

    public virtual IEnumerator CreateBombs()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.8f);
            if (GS.GamePaused == 0)
            {
                // Range(1, 100) with ints returns 1 to 99, so each of the two rolls below succeeds
                // for 49 of 99 values, just under half the time, every 0.8 seconds.
                if (UnityEngine.Random.Range(1, 100) % 2 == 0)
                {
                    Vector3 BombPos = new Vector3();
                    // x is an int from -25 to 24, and Range(1, 3) returns 1 or 2, placing the bomb
                    // at z -18 or z 2 with equal odds.
                    BombPos.x = UnityEngine.Random.Range(-25, 25);
                    if (UnityEngine.Random.Range(1, 3) == 1)
                        BombPos.z = -18;
                    else
                        BombPos.z = 2;
                    BombPos.y = 3;
                    GameObject TMP = UnityObject.Instantiate(this.Bomb, BombPos, Quaternion.identity) as GameObject;
                    // Lifetime is 5 to 14 whole seconds.
                    UnityObject.Destroy(TMP, UnityEngine.Random.Range(5, 15));
                }
                // Tracking bombs use their own roll and placement, so both kinds can appear on the
                // same tick.
                if (UnityEngine.Random.Range(1, 100) % 2 == 0)
                {
                    Vector3 BombPos = new Vector3();
                    BombPos.x = UnityEngine.Random.Range(-25, 25);
                    if (UnityEngine.Random.Range(1, 3) == 1)
                        BombPos.z = -18;
                    else
                        BombPos.z = 2;
                    BombPos.y = 3;
                    GameObject TMP = UnityObject.Instantiate(this.TrackBomb, BombPos, Quaternion.identity) as GameObject;
                    UnityObject.Destroy(TMP, UnityEngine.Random.Range(5, 15));
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
