/*
 * Builds small scenes with the SceneTest helpers, runs the engine a step at a time and checks what
 * the device-facing scripts leave behind. The scripts cover switching the shown character with
 * on-screen buttons, turning a model by mouse drag, startup device settings, mesh flipping and the
 * camera-feed background, and the Android brightness and gallery calls. Results are read from
 * state that the engine records: Screen, Input, the mesh, and the AndroidJavaObject.calls list.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeviceTests : SceneTest
{
    [Fact]
    public void TheButtonsSwitchTheShownModel()
    {
        GameObject normal = Make("Normal");
        GameObject puffed = Make("Puffed");
        CharacterSwitcher switcher = Make("Switcher").AddComponent<CharacterSwitcher>();
        switcher.myCharacter1 = normal;
        switcher.myCharacter2 = puffed;
        // The first step runs the scripts' startup, after which the first character is shown and
        // the second hidden.
        Engine.Step();
        Assert.True(normal.activeSelf);
        Assert.False(puffed.activeSelf);
        // The button is picked by its label, and its effect is only checked after the following
        // step.
        GUILayout.Click("Puffed");
        Engine.Step();
        Assert.False(normal.activeSelf);
        Assert.True(puffed.activeSelf);
        GUILayout.Click("Normal");
        Engine.Step();
        Assert.True(normal.activeSelf);
        Assert.False(puffed.activeSelf);
    }

    [Fact]
    public void DraggingTurnsTheModelThatKeepsEasing()
    {
        GameObject model = Make("Model");
        model.AddComponent<MouseRotator>();
        Input.SetMouseButton(true);
        // With the button held, one frame of horizontal mouse movement of 1.
        Input.SetAxis("Mouse X", 1);
        Engine.Step();
        float turned = model.transform.eulerAngles.y;
        // eulerAngles.y wraps into 0 to 360, so a small negative turn reads just under 360; the
        // range 358.95 to 360 means a turn of under 1.05 degrees.
        Assert.True(turned < 360 && turned > 358.95f);
        Input.SetMouseButton(false);
        Engine.Step();
        // After release the model keeps turning the same way, but by so little that the total turn
        // stays under 1.05 degrees.
        Assert.True(model.transform.eulerAngles.y < turned);
        Assert.True(model.transform.eulerAngles.y > 358.95f);
    }

    [Fact]
    public void TheDeviceIsSetUp()
    {
        Make("Sleep").AddComponent<StopSleep>();
        Make("Startup").AddComponent<OnStartup>();
        GameObject sphere = Make("Sphere");
        Mesh mesh = sphere.AddComponent<MeshFilter>().mesh;
        // A one-vertex mesh with a single triangle, so that each change FlipNormals makes can be
        // read off one value.
        mesh.uv = new[] { new Vector2(0.25f, 0.5f) };
        mesh.triangles = new[] { 0, 1, 2 };
        mesh.normals = new[] { Vector3.up };
        sphere.AddComponent<FlipNormals>();
        MakePlayer();
        // The background sits 10 units ahead of the camera that MakePlayer puts at the origin
        // looking along z.
        GameObject feed = Make("Background", null, 0, 0, 10);
        RawImage image = feed.AddComponent<RawImage>();
        feed.AddComponent<bg>();
        Engine.Step();

        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.True(Input.compass.enabled);
        Assert.True(Input.gyro.enabled);
        Assert.Equal(LocationServiceStatus.Running, Input.location.status);
        // Expected flips: u mirrored from 0.25 to 0.75, the triangle's winding reversed, and the
        // normal negated.
        Assert.Equal(0.75f, mesh.uv[0].x);
        Assert.Equal(new[] { 2, 1, 0 }, mesh.triangles);
        Assert.Equal(-Vector3.up, mesh.normals[0]);
        Assert.True(((WebCamTexture)image.texture).isPlaying);
        // The view height at distance 10 for a 60-degree field: 2 × tan 30° × 10 ≈ 11.547; the
        // width check then expects 11.547 × 1080 / 1920 ≈ 6.495.
        float height = 2 * Mathf.Tan(30 * Mathf.Deg2Rad) * 10;
        Assert.Equal(height, feed.transform.localScale.y, 3);
        Assert.Equal(height * 1080 / 1920, feed.transform.localScale.x, 3);
    }

    /// <summary>
    /// If no non-public instance method of that name exists, GetMethod gives null and the Invoke
    /// call throws.
    /// </summary>
    static void RefreshGallery(RefreshGalleryWrapper wrapper)
    {
        // Called by name from outside the scripts, as a message.
        typeof(RefreshGalleryWrapper).GetMethod("RefreshGallery", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wrapper, new object[] { "/sdcard/shot.png" });
    }

    [Fact]
    public void OnAndroidTheBrightnessGoesToTheControllerOnTheUiThread()
    {
        Application.platform = RuntimePlatform.Android;
        GameObject slider = Make("Slider");
        // 180.7 must reach the Java call as 180, so the fraction is dropped rather than rounded up
        // to 181.
        slider.AddComponent<Slider>().value = 180.7f;
        SetBrightness brightness = Make("Brightness").AddComponent<SetBrightness>();
        brightness.slider = slider;
        RefreshGalleryWrapper gallery = Make("Gallery").AddComponent<RefreshGalleryWrapper>();
        Engine.Step();

        var calls = AndroidJavaObject.calls.Select(c => c.method).ToList();
        // The brightness call must be recorded after the UI-thread call; the next line also
        // requires exactly one setBrightness call.
        Assert.True(calls.IndexOf("runOnUiThread") < calls.IndexOf("setBrightness"));
        Assert.Equal(180, AndroidJavaObject.calls.Single(c => c.method == "setBrightness").args[0]);
        slider.GetComponent<Slider>().value = 90;
        // A direct call with no step records a new call at once, carrying the slider's new value.
        brightness.setBrightness();
        Assert.Equal(90, AndroidJavaObject.calls.Last().args[0]);
        // On Android the slider stays shown, unlike the case below.
        Assert.True(slider.activeSelf);

        RefreshGallery(gallery);
        // The gallery refresh is sent to that Java class by its RefreshGallery method.
        Assert.Equal(("com.astricstore.androidutil.AndroidGallery", "RefreshGallery"), (AndroidJavaObject.calls.Last().className, AndroidJavaObject.calls.Last().method));
    }

    [Fact]
    public void ElsewhereTheSliderHidesAndTheGalleryIsLeftAlone()
    {
        GameObject slider = Make("Slider");
        slider.AddComponent<Slider>();
        // Application.platform is not set to Android here.
        Make("Brightness").AddComponent<SetBrightness>().slider = slider;
        RefreshGalleryWrapper gallery = Make("Gallery").AddComponent<RefreshGalleryWrapper>();
        Engine.Step();
        RefreshGallery(gallery);
        Assert.False(slider.activeSelf);
        // Neither the brightness script nor the gallery refresh records any Java call off Android.
        Assert.Empty(AndroidJavaObject.calls);
    }
}
