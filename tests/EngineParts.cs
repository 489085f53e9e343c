/*
 * Checks two engine parts: a coroutine started through Coroutiner keeps running across a scene
 * load while its host object stays shown, and an EventAnimation scales its button to 0.9 on press
 * and back to 1 on release or click, but only while the button is interactable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnginePartsTests
{
    [Fact]
    public void CoroutinerRoutineSurvivesASceneLoadAndItsHostGoesWhenItEnds()
    {
        World.Start(0);
        bool done = false;
        Coroutiner.StartCoroutine(Wait(1f, () => done = true));
        // The scene loads while the one-second wait is still pending, so at 0.5 s the host must
        // still be shown in scene 1 and the callback must not have run.
        SceneManager.LoadScene(1);
        World.Run(0.5f);
        Assert.Equal(1, Engine.Scene);
        Assert.True(World.Shown("Coroutiner"));
        Assert.False(done);
        // A further second passes the end of the wait; once the callback has run, the host object
        // is expected to be gone.
        World.Run(1f);
        Assert.True(done);
        Assert.False(World.Shown("Coroutiner"));
    }

    static IEnumerator Wait(float seconds, System.Action then)
    {
        yield return new WaitForSeconds(seconds);
        then();
    }

    [Fact]
    public void EventAnimationShrinksWhilePressedOnlyWhenInteractable()
    {
        World.Start(1);
        var button = Engine.Find("Solo");
        var animation = button.GetComponent<EventAnimation>();
        animation.OnPointerDown(null);
        Assert.Equal(0.9f, button.transform.localScale.x);
        animation.OnPointerUp(null);
        Assert.Equal(1f, button.transform.localScale.x);
        animation.OnPointerDown(null);
        animation.OnPointerClick(null);
        Assert.Equal(1f, button.transform.localScale.x);
        animation.OnPointerDown(null);
        // Disabling the button between press and release keeps the pressed scale, and a press
        // while disabled must not shrink the button.
        button.GetComponent<Button>().interactable = false;
        animation.OnPointerUp(null);
        Assert.Equal(0.9f, button.transform.localScale.x);
        button.GetComponent<Button>().interactable = true;
        animation.OnPointerUp(null);
        button.GetComponent<Button>().interactable = false;
        animation.OnPointerDown(null);
        Assert.Equal(1f, button.transform.localScale.x);
    }
}
