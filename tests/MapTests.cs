/*
 * Checks the map-to-fence path and the fence warnings. Each test gets a temporary folder and a
 * local static-map server on a free port; http_proxy points at it, and Dispose undoes the
 * variable, the culture, the server and the folder. DeviceAt sets the device location and can
 * write a 512-pixel PNG with road-coloured bands under a name built from the coordinates. The
 * scripts fetch that image, are stepped until the map object is destroyed, and the tests then
 * check the fence pieces that come out. Other tests cover a failed download, the manual ring fence
 * and the screen darkening near fences.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StbImageWriteSharp;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MapTests : SceneTest, IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder, server and
    /// Dispose call.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory("maps").FullName;
    readonly TcpListener server;

    public MapTests()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint on the
        // next line.
        server = StaticMapServer.Start(0, folder);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("http_proxy", null);
        // Undoes the fr-FR culture that one test sets, since culture outlives the test.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        server.Stop();
        Directory.Delete(folder, true);
    }

    // Bands of road colour on a grey ground, by image column (white, IGN yellow) and row (IGN blue).
    static bool White(int x) { return x >= 100 && x < 108; }
    static bool Yellow(int x) { return x >= 300 && x < 308; }
    /// <summary>
    /// Each band is 8 pixels wide: columns 100–107 and 300–307, and rows 200–207.
    /// </summary>
    static bool Blue(int row) { return row >= 200 && row < 208; }

    /// <summary>The device position and the map that the static-map stand-in holds for it.</summary>
    void DeviceAt(float latitude, float longitude, bool mapped)
    {
        Input.location.lastData = new LocationInfo { latitude = latitude, longitude = longitude };
        if (!mapped) return;
        // RGB with 3 bytes a pixel; the pixel at row 1, column 2 starts at (1 × 512 + 2) × 3 =
        // 1542.
        var data = new byte[512 * 512 * 3];
        for (int row = 0; row < 512; row++)
            for (int x = 0; x < 512; x++)
            {
                // The column checks come first, so where a road column crosses the blue row the
                // column colour wins; everything else is grey.
                byte[] c = White(x) ? new byte[] { 255, 255, 255 } : Yellow(x) ? new byte[] { 252, 225, 105 } : Blue(row) ? new byte[] { 178, 208, 252 } : new byte[] { 200, 200, 200 };
                Array.Copy(c, 0, data, (row * 512 + x) * 3, 3);
            }
        // The floats are widened to double and formatted without regard to culture, so under fr-FR
        // the name still uses dots rather than commas.
        using (FileStream png = File.Create(Path.Combine(folder, FormattableString.Invariant($"{(double)latitude},{(double)longitude}.png"))))
            new ImageWriter().WritePng(data, 512, 512, ColorComponents.RedGreenBlue, png);
    }

    static GameObject MapPlane()
    {
        Make("Startup").AddComponent<OnStartup>();
        GameObject map = Make("Map");
        map.AddComponent<MeshRenderer>();
        generateFence fence = map.AddComponent<generateFence>();
        fence.fence = Engine.Prefab(new GameObject("fence"));
        fence.fenceContainer = Engine.Prefab(new GameObject("container"));
        map.AddComponent<GoogleMap>();
        return map;
    }

    /// <summary>
    /// The 5 ms sleeps give the download time on other threads. After 1000 tries it returns whether
    /// or not the condition holds, and the asserts that follow then fail.
    /// </summary>
    static void StepUntil(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Engine.Step();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void TheMapOfTheDeviceBecomesAFenceInMetresAroundTheOrigin()
    {
        // A device whose numbers take a decimal comma.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        DeviceAt(48.85f, 2.35f, true);
        // The scene name is set before the map scripts start.
        SceneManager.LoadScene("SITP");
        getParkSize park = Make("initParkSize").AddComponent<getParkSize>();
        GameObject map = MapPlane();
        // A destroyed Unity object compares as false, so this waits until the map plane is
        // destroyed.
        StepUntil(() => !map);
        Engine.Step();

        // Web Mercator ground size at zoom 15: 156543.03 × cos 48.85° / 2^15 ≈ 3.144 metres a
        // pixel, × 512 ≈ 1610 metres across.
        float width = 156543.03f * Mathf.Cos(48.85f * Mathf.PI / 180) / Mathf.Pow(2, 15) * 512;
        Transform[] pieces = GameObject.Find("DADFence").transform.Cast<Transform>().ToArray();
        Transform[] roads = pieces.Where(p => p.name == "Road fence").ToArray();
        Assert.NotEmpty(roads);
        foreach (Transform road in roads)
        {
            // World x and z map back to pixel column and row: x 0 lands on column 256, and rows
            // are flipped because image rows run downward while z grows upward.
            int x = (int)Math.Round((road.position.x / width + 0.5f) * 512), row = 511 - (int)Math.Round((road.position.z / width + 0.5f) * 512);
            Assert.True(White(x) || Yellow(x) || Blue(row));
        }
        // At least one road piece comes from the blue band that runs across rows.
        Assert.Contains(roads, r => Blue(511 - (int)Math.Round((r.position.z / width + 0.5f) * 512)));
        // The pieces span a square of side width centred on the origin.
        Assert.Equal(-width / 2, pieces.Min(p => p.position.x), 1);
        Assert.Equal(width / 2, pieces.Max(p => p.position.z), 1);
        Assert.Equal(4 * 128, pieces.Count(p => p.name == "border fence"));
        Assert.Equal("INIT POS", CharacterManager.getInitPos().name);
        Assert.Equal(width, park.size, 1);
        Assert.False(park.startCompute);
    }

    [Fact]
    public void AFailedMapDownloadIsToldOnTheCalibrationScreen()
    {
        DeviceAt(10f, 10f, false);
        GameObject screen = Make("CalibrationScreen");
        for (int i = 0; i < 7; i++) Make("Child" + i, screen.transform).AddComponent<Text>();
        screen.AddComponent<calibrationScreen>();
        GameObject map = MapPlane();
        // The error title and detail are shown in children 4 and 6 of the seven texts.
        Text error = screen.transform.GetChild(4).GetComponent<Text>();
        StepUntil(() => error.text != "");
        Assert.Equal("Loading map error !", error.text);
        Assert.Equal("Please check your GPS and Internet connection and relaunch the game.", screen.transform.GetChild(6).GetComponent<Text>().text);
        // The game asks for a relaunch: no more requests, even once the map could be had.
        DeviceAt(10f, 10f, true);
        // The 1000 steps run out with the map still alive and no fence built.
        StepUntil(() => !map);
        Assert.True(map);
        Assert.Null(GameObject.Find("DADFence"));
    }

    [Fact]
    public void TheManualFenceIsARingOfPieces()
    {
        GenerateManualFence generator = Make("FenceGenerator").AddComponent<GenerateManualFence>();
        generator.fenceRadius = 50;
        generator.fence = Engine.Prefab(new GameObject("piece"));
        generator.fenceContainer = Engine.Prefab(new GameObject("container"));
        Engine.Step();
        Transform ring = GameObject.Find("ManualFence").transform;
        // 120 pieces around 360 degrees puts one every 3 degrees.
        Assert.Equal(120, ring.childCount);
        Transform ninety = ring.Find("fence_angle_90");
        // The 90-degree piece sits on +z at the radius, so angles run from +x toward +z.
        Assert.Equal(50, ninety.position.z, 3);
        Assert.Equal(0, ninety.position.x, 3);
        Assert.Equal(10, ninety.lossyScale.y, 3);
    }

    /// <summary>
    /// A 50-unit trigger box against the player's unit box overlaps while the centres are within 25
    /// + 0.5 = 25.5 on x, so fences at 10, 20 and 25 all overlap the player at the origin.
    /// </summary>
    static GameObject Fence(float x)
    {
        GameObject fence = Make("Fence", null, x, 0, 0);
        fence.tag = "Fence";
        BoxCollider box = fence.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(50, 50, 50);
        return fence;
    }

    static (fenceDetection, Image) DarkScene()
    {
        GameObject black = Make("BlackScreen");
        Image image = black.AddComponent<Image>();
        black.AddComponent<blackScreen>();
        return (MakePlayer().AddComponent<fenceDetection>(), image);
    }

    [Fact]
    public void TheScreenDarkensNearTheFence()
    {
        var (_, image) = DarkScene();
        Fence(20);
        Engine.Step();
        Engine.Step();
        // A fence at 20 gives half-dark black.
        Assert.Equal(0.5f, image.color.a, 3);
        Assert.Equal(0, image.color.r);
    }

    [Fact]
    public void TheScreenIsBlackAtTenClearWithoutFencesAndClearTurnedOff()
    {
        var (detection, image) = DarkScene();
        GameObject near = Fence(10);
        Fence(25);
        Engine.Step();
        Engine.Step();
        // With fences at 10 and 25, the nearer one sets the screen fully black.
        Assert.Equal(1, image.color.a, 3);
        Assert.True(detection.isNearAfence);

        // At 500 the overlap ends, so the scripts get the trigger exit on the next step.
        foreach (GameObject fence in GameObject.FindGameObjectsWithTag("Fence")) fence.transform.position = new Vector3(500, 0, 0);
        Engine.Step();
        Engine.Step();
        Assert.Equal(0, image.color.a);

        near.transform.position = new Vector3(10, 0, 0);
        // The fence overlaps again, but with detection turned off the screen stays clear.
        detection.turnOffFenceDetection();
        Engine.Step();
        Engine.Step();
        Assert.Equal(0, image.color.a);
    }
}
