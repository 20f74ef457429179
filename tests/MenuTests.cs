/*
 * Checks the menu scene's scripts: level buttons unlocked by stored prefs, the back-key quit
 * dialog, and the turning camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelHandlerLockTests : GameTest
{
    [Fact]
    public void ALevelUnlockedWithTIsInteractableAndItsLockHidden()
    {
        Play("prefs Level_unlock5 T", "load menu");

        Assert.True(game.Find("level5").GetComponent<Button>().interactable);
        Assert.False(Active("level5 lock"));
    }

    [Fact]
    public void AnotherValueOrNoKeyLeavesTheLevelLocked()
    {
        // Only the exact value "T" unlocks; lowercase "t" does not, and level 7 has no key at all.
        Play("prefs Level_unlock6 t", "load menu");

        Assert.False(game.Find("level6").GetComponent<Button>().interactable);
        Assert.True(Active("level6 lock"));
        Assert.False(game.Find("level7").GetComponent<Button>().interactable);
        Assert.True(Active("level7 lock"));
    }
}

public class QuitScriptTests : GameTest
{
    [Fact]
    public void BackKeyAsksAndNoClosesTheDialogAndYesQuits()
    {
        Play("load menu");
        Assert.False(Active("quit"));

        Play("key Escape", "wait 0.02");
        Assert.True(Active("quit"));

        Play("call QuitScript NoClick");
        Assert.False(Active("quit"));

        // Play returns the last command's result, so false means the game stopped running after
        // the quit.
        Assert.False(Play("call QuitScript YesClick"));
        Assert.Equal(1, Count("Application.Quit"));
    }
}

public class CameraRotateTests : GameTest
{
    [Fact]
    public void TurnsTwentyDegreesASecondAboutItsOwnPosition()
    {
        Play("load menu", "wait 1");

        Transform camera = game.Find("CameraRotate").transform;
        // Twenty degrees for one second gives a yaw of 340, a turn of minus 20 wrapped into 0 to
        // 360.
        Assert.Equal(340f, camera.rotation.eulerAngles.y, 2);
        Assert.True(camera.position == Vector3.zero);
    }
}
