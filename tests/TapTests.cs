/*
 * Runs scripted screen taps through the scene and checks the score, one PointSphere marker per tap
 * landing just above the tapped world point, a single sound, and the egg tilting then easing back
 * upright, under both camera projections.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TapTests : SceneTest
{
    [Fact]
    public void TapsScoreMarkSoundAndTiltTheEgg()
    {
        scene.Run("tap 200 900 300 900");

        Assert.Equal((2 * scene.player.playerHitScore).ToString(), scene.game.scoreText.text);
        var markers = Engine.scene.Where(o => o.name == "PointSphere(Clone)").Select(o => o.transform.position).ToList();
        Assert.Equal(2, markers.Count);
        foreach (var (marker, x) in markers.Zip(new[] { 200, 300 }))
        {
            var tap = Camera.main.ScreenToWorldPoint(new Vector2(x, 900));
            Assert.InRange(marker.x - tap.x, -0.5f, 0.5f);
            // Markers sit 0.4 to 0.8 units above the tap and within half a unit sideways.
            Assert.InRange(marker.y - tap.y, 0.4f, 0.8f);
        }
        Assert.Equal(1, scene.player.GetComponent<AudioSource>().playCount);

        // Both taps are left of the middle; the next frame without taps turns the egg and eases it back.
        var rigidbody = scene.player.GetComponent<Rigidbody>();
        Engine.Frame();
        // 2·asin(rotation.y) turns the quaternion into a yaw in degrees, assuming the turn is only
        // about y.
        Assert.Equal(5.0 / Screen.width * (340 + 240) - 5.0 / 60, 2 * Math.Asin(rigidbody.rotation.y) * 180 / Math.PI, 0.01);
        Engine.Run(1);
        Assert.InRange(2 * Math.Asin(rigidbody.rotation.y) * 180 / Math.PI, -0.05, 0.05);
    }

    [Fact]
    public void MarkersLandUnderTheTapWithAPerspectiveCamera()
    {
        Camera.main.orthographic = false;
        scene.Run("tap 200 900");

        var marker = Engine.scene.Single(o => o.name == "PointSphere(Clone)").transform.position;
        // A perspective camera needs the depth from camera to marker to map a screen point back
        // into the world.
        var tap = Camera.main.ScreenToWorldPoint(new Vector3(200, 900, marker.z - Camera.main.transform.position.z));
        Assert.InRange(marker.x - tap.x, -0.5f, 0.5f);
        Assert.InRange(marker.y - tap.y, 0.4f, 0.8f);
    }
}
