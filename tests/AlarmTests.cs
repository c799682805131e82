/*
 * Tests of the alarm and the other scripts that raise or clear EnemyAI.isOnAlert: the alarm's
 * sound and flash, hacking it, the switch, the security camera's light, the radio, and the
 * background music. Each test builds its objects on the scene that Level empties, hands contacts
 * over with Touch and advances the clock with Steps, at 0.02 s a step unless another length is
 * given.
 */
using UnityEngine;
using Xunit;

public class AlarmTests : Level {

    /// <summary>
    /// The Animator goes on a child, where GetComponentInChildren finds it, and the AudioSource
    /// goes on the alarm itself, which alarm.audio reads.
    /// </summary>
    static GameObject MakeAlarm() {
        GameObject alarm = Obj("Alarm");
        alarm.AddComponent<AudioSource>();
        alarm.AddComponent<Alarm>();
        Obj("Flash", parent: alarm.transform).AddComponent<Animator>();
        return alarm;
    }

    [Fact]
    public void AlarmSoundsAndFlashesOnlyWhileTheAlertIsOn() {
        GameObject alarm = MakeAlarm();
        Animator flash = alarm.GetComponentInChildren<Animator>();
        Steps(1);
        Alarm.Activate();
        Steps(1);
        Assert.True(EnemyAI.isOnAlert && alarm.audio.isPlaying && flash.GetBool("isActivated"));

        Alarm.Deactivate();
        Steps(1);
        Assert.False(EnemyAI.isOnAlert || alarm.audio.isPlaying || flash.GetBool("isActivated"));
    }

    /// <summary>
    /// Sends one stay contact per step, as a player standing in the trigger gets.
    /// </summary>
    static void Hack(GameObject alarm, GameObject player, int count) {
        for (int i = 0; i < count; i++) {
            Touch(alarm, "OnTriggerStay2D", player);
            Steps(1);
        }
    }

    [Fact]
    public void HoldingEInTheTriggerFor40StepsHacksTheAlarmWithTheBarShown() {
        GameObject alarm = MakeAlarm();
        SpriteRenderer bar = Obj("Bar").AddComponent<SpriteRenderer>();
        bar.gameObject.AddComponent<LoadingBarScript>();
        GameObject player = Player();
        Alarm.Activate();
        Engine.Hold(KeyCode.E);
        Hack(alarm, player, 39);
        Assert.True(EnemyAI.isOnAlert && bar.enabled);
        Hack(alarm, player, 1);
        Assert.False(EnemyAI.isOnAlert || bar.enabled);
    }

    /// <summary>
    /// Steps here are 1 s long: the alarm is still hidden at 49 s and back at 50, because
    /// Engine.Step runs due Invokes even on inactive objects. Twenty more hacking steps leave the
    /// alert on, so the earlier twenty were not kept.
    /// </summary>
    [Fact]
    public void LeavingHidesTheAlarmFor50SecondsAndTheHackStartsOver() {
        GameObject alarm = MakeAlarm();
        GameObject player = Player();
        Alarm.Activate();
        Engine.Hold(KeyCode.E);
        Hack(alarm, player, 20);
        Touch(alarm, "OnTriggerExit2D", player);
        Steps(49, 1);
        Assert.False(alarm.activeSelf);
        Steps(1, 1);
        Assert.True(alarm.activeSelf);
        Hack(alarm, player, 20);
        Assert.True(EnemyAI.isOnAlert);
    }

    /// <summary>
    /// The player starts 3 from the switch, out of range; at exactly 2 the alert is cleared.
    /// </summary>
    [Fact]
    public void AlarmSwitchTurnsTheAlertOffWithinItsDistance() {
        GameObject player = Player(3, 0);
        Obj("Switch").AddComponent<DisableAlarm>().distance = 2;
        Alarm.Activate();
        Engine.Hold(KeyCode.E);
        Steps(1);
        Assert.True(EnemyAI.isOnAlert);
        player.transform.position = new Vector3(2, 0, 0);
        Steps(1);
        Assert.False(EnemyAI.isOnAlert);
    }

    /// <summary>
    /// The guard needs a collider because Touch sends the other object's Collider2D; only its tag
    /// changes between the two contacts.
    /// </summary>
    [Fact]
    public void SecurityCameraLightStartsTheAlarmOnThePlayerOrHisFlashlight() {
        GameObject cone = Obj("Cone");
        cone.AddComponent<Flashlight>();
        Touch(cone, "OnTriggerEnter2D", Player());
        Assert.True(EnemyAI.isOnAlert);

        Alarm.Deactivate();
        GameObject guard = Obj("Guard", tag: "Enemy");
        guard.AddComponent<Collider2D>();
        Touch(cone, "OnTriggerEnter2D", guard);
        Assert.False(EnemyAI.isOnAlert);
        guard.tag = "PlayerFlashlight";
        Touch(cone, "OnTriggerEnter2D", guard);
        Assert.True(EnemyAI.isOnAlert);
    }

    /// <summary>
    /// Steps here are 0.5 s long. The clock already reads 0.5 when Start runs in the first step, so
    /// 2 s later is the fifth step and 4 s later the ninth.
    /// </summary>
    [Fact]
    public void RadioStartsTheAlarmAfter2SecondsAndGoesWithItAt4() {
        Player(3, 4);
        GameObject radio = Obj("Radio");
        radio.AddComponent<RadioController>();
        Steps(4, 0.5f);
        Assert.Equal(new Vector3(3, 4, 0), radio.transform.position);
        Assert.False(EnemyAI.isOnAlert);
        Steps(1, 0.5f);
        Assert.True(EnemyAI.isOnAlert);
        Steps(3, 0.5f);
        Assert.Single(Object.FindObjectsOfType<RadioController>());
        Steps(1, 0.5f);
        Assert.False(EnemyAI.isOnAlert);
        Assert.Empty(Object.FindObjectsOfType<RadioController>());
    }

    [Fact]
    public void BackgroundMusicPlaysWhenTheSceneStarts() {
        AudioSource music = Obj("Music").AddComponent<AudioSource>();
        AudioClip clip = new AudioClip();
        music.gameObject.AddComponent<BackgroundMusic>().muzika = clip;
        Steps(1);
        Assert.True(music.clip == clip && music.isPlaying);
    }
}
