/*
 * Checks the scene's timed effects, all driven by Engine.Run or Engine.Frame at a fixed 60 frames
 * a second. These are the marker a tap spawns, the hint's fade and bob, and the button's delayed
 * pulse. A further test checks that the button writes "touched" to the console only when it is
 * pressed, by redirecting Console.Out for the two commands.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
    [Fact]
    public void AMarkerRisesFadesAndIsRemovedAfterItsLifeTime()
    {
        scene.Run("tap 540 900");
        var marker = Engine.scene.Single(o => o.name == "PointSphere(Clone)");
        var y = marker.transform.position.y;

        Engine.Run(1);
        // Engine.Run(1) is 60 frames. A marker with deltaMotion 1 should end one unit higher.
        Assert.Equal(y + marker.GetComponent<Mover>().deltaMotion, marker.transform.position.y, 0.01f);
        Assert.True(marker.GetComponent<MeshRenderer>().material.color.a < 1);
        // lifeTime is 2. After 1.9 s the marker is still in the scene; after 2.1 s it has been
        // removed.
        Engine.Run(0.9f);
        Assert.Contains(marker, Engine.scene);
        Engine.Run(0.2f);
        Assert.DoesNotContain(marker, Engine.scene);
    }

    [Fact]
    public void TheHintFadesOut()
    {
        var alpha = scene.tapHint.color.a;
        Engine.Run(0.5f);

        Assert.True(scene.tapHint.color.a < alpha);
    }

    [Fact]
    public void TheHintBobsAfterItsDelay()
    {
        var hint = scene.tapHint.transform;
        var y = hint.position.y;
        Engine.Run(0.5f);
        Assert.Equal(y, hint.position.y);

        // The delay runs on the wall clock.
        Thread.Sleep(1000);
        // 130 frames is about 2.17 s of game time. The hint should reach both +0.2 and -0.2 within
        // that span.
        var ys = Enumerable.Range(0, 130).Select(_ => { Engine.Frame(); return hint.position.y; }).ToList();
        var amplitude = scene.tapHint.GetComponent<Oscillator>().oscillationAmpMultiplier;
        Assert.Equal(amplitude, ys.Max(), 0.01f);
        Assert.Equal(-amplitude, ys.Min(), 0.01f);
    }

    [Fact]
    public void TheButtonPulsesAfterItsDelayWithGaps()
    {
        var scale = scene.buttonPad.transform;
        // delaySeconds is 3, so after 2.9 s the scale is still 1. By 3.8 s it should be between
        // 1.1 and 1.2, since the amplitude is 0.2.
        Engine.Run(2.9f);
        Assert.Equal(1, scale.localScale.x);

        Engine.Run(0.9f);
        Assert.InRange(scale.localScale.x, 1.1f, 1.2f);

        // The positive half-wave ends 1.57 seconds in; the 5-second gap follows.
        Engine.Run(1);
        var x = scale.localScale.x;
        Engine.Run(4.5f);
        Assert.Equal(x, scale.localScale.x);
    }

    [Fact]
    public void TheButtonLogsTouchedOnlyWhenTouched()
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        scene.Run("tap 540 900");
        Assert.DoesNotContain("touched", output.ToString());

        scene.Run("button");
        Console.SetOut(console);
        Assert.Contains("touched", output.ToString());
    }
}
