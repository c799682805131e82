using UnityEngine;
using Xunit;

public class AlarmTests : Level {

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
        Assert.False(alarm.audio.isPlaying);

        Alarm.Activate();
        Steps(1);
        Assert.True(EnemyAI.isOnAlert);
        Assert.True(alarm.audio.isPlaying);
        Assert.True(flash.GetBool("isActivated"));

        Alarm.Deactivate();
        Steps(1);
        Assert.False(EnemyAI.isOnAlert);
        Assert.False(alarm.audio.isPlaying);
        Assert.False(flash.GetBool("isActivated"));
    }
}
