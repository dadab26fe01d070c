using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>J23-J32: the game's components on objects, run by the engine stand-in frame by frame.</summary>
public class ComponentTests : TestBase
{
    /// <summary>
    /// Collects, in log order, the digit after each "interstitial" so a run of ad calls can be
    /// compared as one sequence; only one digit is taken per match.
    /// </summary>
    int[] Interstitials() { return Regex.Matches(Log.ToString(), @"interstitial (\d)").Select(m => int.Parse(m.Groups[1].Value)).ToArray(); }

    [Fact]
    public void J23_AdRotation()
    {
        // Three plain ads alternate between slots 0 and 1.
        for (int i = 0; i < 3; i++) AdManager.Ads();
        Assert.Equal(new[] { 0, 1, 0 }, Interstitials());
        // Clearing the log makes the next read cover only the video-ad calls.
        Log.GetStringBuilder().Clear();
        // Traced over nine calls, the video slots run 2, 3, 4, 2, 3, 4 in turn, and every third
        // call is a plain ad giving 1, 0, 1, which continues after the 0, 1, 0 above.
        for (int i = 0; i < 9; i++) AdManager.VideoAds();
        // Two video slots, then one plain ad (which carries on the 0/1 rotation), and over again.
        Assert.Equal(new[] { 2, 3, 1, 4, 2, 0, 3, 4, 1 }, Interstitials());
    }

    [Fact]
    public void J24_RealDayTimeCycle()
    {
        RealDayTimeScript day = Put<RealDayTimeScript>("Daylight");
        day.DaySkyBox = new Material("Day");
        day.EveningSkyBox = new Material("Evening");
        day.NightSkyBoxSkyBox = new Material("Night");
        day.Sun = Put<Light>("Sun");
        day.Sun.transform.parent = day.transform;
        // An empty scene is loaded and the frame ended; the component is then tested as a bool,
        // which, as in Unity, is false once it has been destroyed, so the script is expected to
        // outlive the scene change.
        Engine.AddScene("Other", () => { });
        Application.LoadLevel("Other");
        Engine.EndFrame();
        Assert.True(day);
        // At 5.5 s the script has handed its Sun to RenderSettings and the light's red is full.
        Run(5.5);
        Assert.Same(day.Sun, RenderSettings.sun);
        Assert.Equal(1f, day.Sun.color.r);
        // At 7.1 s the red has dropped to about 0.21.
        Run(1.6);
        Assert.Equal(0.21f, day.Sun.color.r, 0.001f);
        // At 62.1 s the day skybox is up.
        Run(55);
        Assert.Same(day.DaySkyBox, RenderSettings.skybox);
        // At 120.1 s the red has risen to between 0.6 and 0.8, with the day sky still shown.
        Run(58);
        Assert.InRange(day.Sun.color.r, 0.6f, 0.8f);
        Assert.Same(day.DaySkyBox, RenderSettings.skybox);
        // Evening sky at 160.1 s, then night sky with grey ambient light at 182.1 s, and red down
        // to 0.24 to 0.3 at 200.1 s.
        Run(40);
        Assert.Same(day.EveningSkyBox, RenderSettings.skybox);
        Run(22);
        Assert.Same(day.NightSkyBoxSkyBox, RenderSettings.skybox);
        Assert.Equal(Color.gray, RenderSettings.ambientSkyColor);
        Run(18);
        Assert.InRange(day.Sun.color.r, 0.24f, 0.3f);
    }

    [Fact]
    public void J24_LightControllerAndColourEffects()
    {
        Light_Controler controller = Put<Light_Controler>();
        controller.DirectionLight = Put<Light>("Light");
        controller.sk = Put<Skybox>("Sky");
        controller.sk1 = new Material("Night");
        Light flashing = Put<Light_Effect>("Flashing").gameObject.AddComponent<Light>();
        Image tinted = Put<Color_Effect>("Tinted").gameObject.AddComponent<Image>();
        // Both effects keep plain white until some point between 0.9 and 1.1 s, then change colour
        // again by 2.1 s.
        Run(0.9);
        Assert.Equal(Color.white, flashing.color);
        Assert.Equal(Color.white, tinted.color);
        Run(0.2);
        Color first = flashing.color, firstTint = tinted.color;
        Assert.NotEqual(Color.white, first);
        Assert.NotEqual(Color.white, firstTint);
        Run(1);
        Assert.NotEqual(first, flashing.color);
        Assert.NotEqual(firstTint, tinted.color);
        // The directional light is still white at 4.9 s and black at 5.1 s, by which time the
        // controller has also put sk1 on the skybox.
        Run(2.8);
        Assert.Equal(Color.white, controller.DirectionLight.color);
        Run(0.2);
        Assert.Equal(Color.black, controller.DirectionLight.color);
        Assert.Same(controller.sk1, controller.sk.material);
    }

    [Fact]
    public void J25_Move()
    {
        Move_Effect slide = Put<Move_Effect>("Slide");
        // Speed sets the duration, 5 units at 2.5 a second, whatever time says; the unset ease is easeInQuad.
        slide.Delay = 1;
        slide.speed = 2.5f;
        moveIndication arrow = Put<moveIndication>("Arrow");
        arrow.y = 2;
        arrow.time = 1;
        arrow.loopType = iTween.LoopType.pingPong;
        // The drop goes from (0, 0) to (4, −4) in 2 s, and at 1 s it is expected half-way at (2,
        // −2), so its motion is even over time.
        dropFallingEffect drop = Put<dropFallingEffect>("Drop");
        drop.initialx = drop.initialy = 0;
        drop.finalx = 4;
        drop.finaly = -4;
        drop.time = 2;
        Run(1);
        Assert.Equal(0f, slide.transform.position.x);
        Assert.Equal(2f, arrow.transform.position.y, 0.1f);
        Assert.Equal(2f, drop.transform.position.x, 0.1f);
        Assert.Equal(-2f, drop.transform.position.y, 0.1f);
        Run(1);
        // At 2 s the slide is 1 s past its delay in a 2 s run, so t = 0.5; easeInQuad gives 0.25,
        // and 5 × 0.25 = 1.25.
        Assert.Equal(1.25f, slide.transform.position.x, 0.1f);
        Assert.Equal(0f, arrow.transform.position.y, 0.1f);
        Assert.Equal(4f, drop.transform.position.x, 0.1f);
        Run(1.1);
        Assert.Equal(5f, slide.transform.position.x, 0.001f);
        // Back at the start, then falling again.
        Assert.Equal(2.16f, drop.transform.position.x, 0.05f);
    }

    [Fact]
    public void J25_WanderChainedByOnComplete()
    {
        // The bounds set here are the box each leg's end point must fall in.
        RandomMovement wanderer = Put<RandomMovement>("Wanderer");
        wanderer.minWidth = -2;
        wanderer.maxWidth = 2;
        wanderer.minHeight = 5;
        wanderer.maxHeight = 6;
        insectsMovement insect = Put<insectsMovement>("Insect");
        CloudRandomMove cloud = Put<CloudRandomMove>("Cloud");
        cloud.minWidth = 10;
        cloud.maxWidth = 11;
        cloud.time = 1;
        // By 5.02 s the first leg of each mover is over: the wanderer is inside its box, the
        // insect has turned to 90 degrees and the cloud is between 10 and 11.
        Run(5.02);
        Vector3 firstLeg = wanderer.transform.position;
        Assert.InRange(firstLeg.x, -2, 2);
        Assert.InRange(firstLeg.y, 5, 6);
        Assert.Equal(90f, insect.transform.eulerAngles.z, 0.01f);
        Assert.InRange(cloud.transform.position.x, 10, 11);
        cloud.StartAgainMovement();
        Run(5);
        Assert.Single(cloud.gameObject.GetComponents<iTween>());
        // At 10.02 s the wanderer has taken a further leg inside its bounds, and the insect has
        // turned another 90 degrees.
        Assert.NotEqual(firstLeg, wanderer.transform.position);
        Assert.InRange(wanderer.transform.position.y, 5, 6);
        Assert.Equal(180f, insect.transform.eulerAngles.z, 0.01f);
    }

    [Fact]
    public void J25_Rotate()
    {
        RotatoryEffect swing = Put<RotatoryEffect>("Swing");
        swing.angleAxis = "z";
        swing.angle = 90;
        swing.time = 1;
        swing.speed = 90;
        footballEffect ball = Put<footballEffect>("Ball");
        GameObject receiver = new GameObject("Receiver");
        Recorder recorder = receiver.AddComponent<Recorder>();
        // The lid waits 0.5 s, turns 60 degrees in 1 s, and on completion sends Done to the
        // receiver, whose Recorder counts it.
        DhakanEffect lid = Put<DhakanEffect>("Lid");
        lid.rotationAlong = "y";
        lid.angle = 60;
        lid.time = 1;
        lid.speed = 60;
        lid.delay = 0.5f;
        lid.targetObject = receiver;
        lid.postActionName = "Done";
        // At 1.04 s the swing has finished, while the lid is only part of the way through its turn
        // and has sent nothing yet.
        Run(1.04);
        Assert.Equal(90f, swing.transform.eulerAngles.z, 0.01f);
        Assert.Equal(0, recorder.calls);
        // At 1.54 s the lid is at 60 degrees and exactly one Done has arrived.
        Run(0.5);
        Assert.Equal(60f, lid.transform.eulerAngles.y, 0.01f);
        Assert.Equal(1, recorder.calls);
        // At 2.64 s the swing is back at 0.
        Run(1.1);
        Assert.Equal(0f, swing.transform.eulerAngles.z, 0.01f);
        // From 5 degrees to -15000, the short way -14640, at 750 a second: 19.5 s, ending at 120 (mod 360).
        Run(16.8);
        // 19.44 s in all, short of the end, so the ball is not yet within a degree of 120.
        Assert.NotEqual(120f, ball.transform.eulerAngles.z, 1f);
        Run(0.2);
        Assert.Equal(120f, ball.transform.eulerAngles.z, 0.1f);
    }

    [Fact]
    public void J25_Scale()
    {
        // The zoom takes x up and y down by 0.1 over 1 s, then swaps them.
        ZoomInOut zoom = Put<ZoomInOut>("Zoom");
        zoom.x = zoom.y = 0.1f;
        zoom.time = 1;
        GameObject pulse = new GameObject("Pulse");
        Utils.ZoomInOutModifier(pulse, 1, 2, 2, 2);
        // At 0.52 s easeOutExpo gives 1 − 2^(−5.2), about 0.973, which puts a scale going from 1
        // to 2 near 1.97.
        Run(0.52);
        // No ease given: easeOutExpo, nearly there half-way.
        Assert.Equal(1.97f, pulse.transform.localScale.x, 0.01f);
        // At 1.02 s the zoom reads 1.1 by 0.9, and the pulse is at its peak of 2.
        Run(0.5);
        Assert.Equal(1.1f, zoom.transform.localScale.x, 0.001f);
        Assert.Equal(0.9f, zoom.transform.localScale.y, 0.001f);
        Assert.Equal(2f, pulse.transform.localScale.x, 0.05f);
        // At 2.0 s the pulse is back at 1; 0.02 s later the zoom has turned round to 0.9 by 1.1.
        Run(0.98);
        Assert.Equal(1f, pulse.transform.localScale.x, 0.05f);
        Run(0.02);
        Assert.Equal(0.9f, zoom.transform.localScale.x, 0.001f);
        Assert.Equal(1.1f, zoom.transform.localScale.y, 0.001f);
    }

    [Fact]
    public void J25_Shake()
    {
        Shaky shaky = Put<Shaky>();
        shaky.shakyX = 0.5f;
        shaky.time = 1;
        shaky.transform.position = new Vector3(1, 1, 0);
        bool moved = false;
        for (int i = 0; i < 40; i++)
        {
            Engine.Frame(0.02f);
            Vector3 p = shaky.transform.position;
            Assert.InRange(p.x, 0.5f, 1.5f);
            Assert.Equal(1f, p.y);
            // On any one frame the random offset could be 0, so the test only asks that some frame
            // moved.
            moved |= p.x != 1;
        }
        Assert.True(moved);
    }

    [Fact]
    public void J25_Punch()
    {
        punchScaleEffect punch = Put<punchScaleEffect>();
        punch.scaleY = 0;
        Run(0.76);
        Assert.Equal(1.3f, punch.transform.localScale.x, 0.01f);
        Assert.Equal(1f, punch.transform.localScale.y);
        Run(0.76);
        Assert.Equal(1f, punch.transform.localScale.x, 0.01f);
    }

    [Fact]
    public void J26_FadesAndColour()
    {
        GameObject flash = new GameObject("Flash");
        Image image = flash.AddComponent<Image>();
        FadeIn fade = flash.AddComponent<FadeIn>();
        fade.time = 1;
        // The fade takes the image's alpha from 1 down to 0 over time 1, then turns its own script
        // off.
        fade.alphaVal = 1;
        // The first fade, and each on a later enable, takes time.
        for (int enable = 0; enable < 2; enable++)
        {
            // Enabling the script sets the alpha back to 1 at once, before any frame runs, even
            // after a finished fade.
            fade.enabled = true;
            Assert.Equal(1f, image.color.a);
            // At 0.52 s the alpha is half; by 1.12 s the fade has ended and disabled itself.
            Run(0.52);
            Assert.Equal(0.5f, image.color.a, 0.01f);
            Run(0.6);
            Assert.False(fade.enabled);
            Assert.Equal(0f, image.color.a, 0.01f);
        }

        FadeOut fadeOut = Put<FadeOut>("Out");
        fadeOut.time = 1;
        Run(1.5);
        // FadeOut's private counter is read by reflection; after 1.5 s with time 1 it rests at 1.
        Assert.Equal(1f, (float)typeof(FadeOut).GetField("counter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fadeOut), 0.01f);

        Set_Color painter = Put<Set_Color>("Painter");
        painter.Car_Mat = new Material("Car");
        // SetColor copies the given material's colour onto Car_Mat.
        painter.SetColor(new Material("Red") { color = new Color(1, 0, 0) });
        Assert.Equal(new Color(1, 0, 0), painter.Car_Mat.color);
    }

    [Fact]
    public void J27_Cameras()
    {
        SmoothCam smooth = Put<SmoothCam>("Showroom Camera");
        // Ten stands, with the second moved to x = 100; after RightArrow the first stand is
        // expected inactive and the second active.
        smooth.selectAnimal = Enumerable.Range(0, 10).Select(i => new GameObject("Stand" + i)).ToArray();
        smooth.selectAnimal[1].transform.position = new Vector3(100, 0, 0);
        smooth.positionDamping = 2;
        smooth.speed = 5;
        smooth.rotationDamping = 1;
        smooth.rotationSpeed = 1000;
        smooth.RightArrow();
        // After 1 s the camera is expected at x = 10 and turned 90 degrees about y.
        Run(1);
        Assert.Equal(new[] { false, true }, smooth.selectAnimal.Take(2).Select(o => o.activeSelf));
        Assert.Equal(10f, smooth.transform.position.x, 0.01f);
        Assert.Equal(90f, smooth.transform.eulerAngles.y, 0.1f);

        SmoothFollow follow = Put<SmoothFollow>("Follow Camera");
        // P1 is never handed to the follow camera, yet after 0.5 s it is expected as the target.
        GameObject p1 = new GameObject("P1");
        p1.transform.position = new Vector3(0, 1, 0);
        // heightDamping is private, so reflection raises it to 50; after the 0.5 s run the camera
        // is expected 5 above and 10 behind P1.
        typeof(SmoothFollow).GetField("heightDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 50f);
        Run(0.5);
        Assert.Same(p1.transform, follow.target);
        Assert.Equal(new Vector3(0, 6, -10).ToString(), follow.transform.position.ToString());
        // The camera faces P1: its forward and the unit vector towards P1 must match within 0.001.
        Assert.Equal(0f, Vector3.Distance(follow.transform.forward, (p1.transform.position - follow.transform.position).normalized), 0.001f);

        Enemy enemy = Put<Enemy>("Enemy");
        enemy.Cam = new GameObject("Orbit");
        enemy.Cam.AddComponent<RCC_CameraOrbit>();
        enemy.Cam.SetActive(false);
        // Cam_Effect turns the orbit camera on, aimed at the enemy; it is still on at 4.9 s and
        // off by 5.1 s.
        enemy.Cam_Effect();
        Assert.True(enemy.Cam.activeSelf);
        Assert.Same(enemy.transform, enemy.Cam.GetComponent<RCC_CameraOrbit>().target);
        Run(4.9);
        Assert.True(enemy.Cam.activeSelf);
        Run(0.2);
        Assert.False(enemy.Cam.activeSelf);
    }

    [Fact]
    public void J28_JigSaw()
    {
        // The slots under settledObjects start with hidden renderers at x = 0 and 10, and the
        // matching pieces under setUpObjects start 50 above them.
        GameObject settled = new GameObject("settledObjects"), setUp = new GameObject("setUpObjects");
        GameObject[] slots = new GameObject[2], pieces = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            slots[i] = Piece("Slot" + i, settled, new Vector3(10 * i, 0, 0));
            slots[i].GetComponent<Renderer>().enabled = false;
            pieces[i] = Piece("Piece" + i, setUp, new Vector3(10 * i, 50, 0));
        }
        for (int i = 1; i <= 4; i++) Put<AudioSource>("SPARKLE" + i);
        Put<AudioSource>("thinkSound");
        ParticleSystem star = Put<ParticleSystem>("newStar");
        // pPos marks a spot: by the 1.24 s check, piece 1 is expected there at (−5, −5, 0).
        new GameObject("pPos").transform.position = new Vector3(-5, -5, 0);
        JigSaw jigSaw = Put<JigSaw>("Board");
        jigSaw.CompleteionCallBack = "Done";
        Recorder recorder = jigSaw.gameObject.AddComponent<Recorder>();
        // Tag "1" marks the piece in play; the other piece has no tag yet.
        pieces[0].tag = "1";
        Run(0.1);
        Assert.Equal(new Vector3(10, 50, 0), pieces[1].transform.position);
        // Piece 0 is dropped on its slot; within 0.04 s it is tagged "2" and hidden, its slot is
        // shown, the star plays, and piece 1 is tagged "1" as the next in play.
        pieces[0].transform.position = Vector3.zero;
        Run(0.04);
        Assert.Equal("2", pieces[0].tag);
        Assert.False(pieces[0].activeSelf);
        Assert.True(slots[0].GetComponent<Renderer>().enabled);
        Assert.True(star.isPlaying);
        Assert.Equal("1", pieces[1].tag);
        // 1.1 s later piece 1 is at pPos and the star has stopped, with no completion sent yet.
        Run(1.1);
        Assert.Equal(new Vector3(-5, -5, 0).ToString(), pieces[1].transform.position.ToString());
        Assert.False(star.isPlaying);
        Assert.Equal(0, recorder.calls);
        // Placing the last piece on its slot sends Done once, and the Recorder on the board counts
        // it.
        pieces[1].transform.position = new Vector3(10, 0, 0);
        Run(0.04);
        Assert.Equal(1, recorder.calls);
    }

    static GameObject Piece(string name, GameObject parent, Vector3 at)
    {
        GameObject piece = new GameObject(name);
        piece.transform.parent = parent.transform;
        piece.transform.position = at;
        piece.AddComponent<BoxCollider>();
        piece.AddComponent<Renderer>();
        return piece;
    }

    /// <summary>
    /// Builds a five-message story: three empty scenes, background music, one voice per message,
    /// six images with only Image1 shown, and an AutoType on a Text, each message two letters long.
    /// </summary>
    AutoType Story()
    {
        for (int i = 0; i < 3; i++) Engine.AddScene("Scene" + i, () => { });
        Put<AudioSource>("storyBg");
        for (int i = 1; i <= 5; i++) Put<AudioSource>("sb" + i);
        for (int i = 1; i <= 6; i++) Put<Image>("Image" + i).color = new Color(1, 1, 1, i == 1 ? 1 : 0);
        AutoType story = Put<Text>("Story").gameObject.AddComponent<AutoType>();
        story.skip = new GameObject("Skip");
        story.message = "ab";
        story.message2 = "cd";
        story.message3 = "ef";
        story.message4 = "gh";
        story.message5 = "ij";
        return story;
    }

    [Fact]
    public void J29_AutoTypeTypesFiveMessagesThenLoadsSceneTwo()
    {
        AutoType story = Story();
        Text text = story.GetComponent<Text>();
        // At 0.22 s the first message is typed, its voice is playing and the background has been
        // turned down to 0.25.
        Run(0.22);
        Assert.Equal("ab", text.text);
        Assert.True(Obj("sb1").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.25f, Obj("storyBg").GetComponent<AudioSource>().volume);
        // At 3.12 s the second message has its first letter and its voice, while Image1 fades out
        // and Image2 fades in.
        Run(2.9);
        Assert.Equal("c", text.text);
        Assert.True(Obj("sb2").GetComponent<AudioSource>().isPlaying);
        Assert.True(Obj("Image1").GetComponent<Image>().color.a < 1);
        Assert.True(Obj("Image2").GetComponent<Image>().color.a > 0);
        // The crossfade stops with the incoming image fully shown.
        Run(1.6);
        Assert.Equal(0f, Obj("Image1").GetComponent<Image>().color.a, 0.05f);
        Assert.Equal(1f, Obj("Image2").GetComponent<Image>().color.a, 0.05f);
        // At 15.62 s, with all five messages done, level 2 has been loaded.
        Run(10.9);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void J29_SkipStopsTheVoiceAndMovesOn()
    {
        AutoType story = Story();
        // A one-second letter pause keeps the first message still typing when the skip comes.
        story.letterPause = 1;
        Run(0.1);
        // The skip stops the first voice, hides the skip button and clears the text.
        story.onSkip();
        Assert.False(Obj("sb1").GetComponent<AudioSource>().isPlaying);
        Assert.False(story.skip.activeSelf);
        Assert.Equal("", story.GetComponent<Text>().text);
        // At 2.7 s the skip button is back and the second message has begun.
        Run(2.6);
        Assert.True(story.skip.activeSelf);
        Assert.Equal("c", story.GetComponent<Text>().text);
        // The skipped message's typing does not come back to start another.
        Run(2);
        Assert.Equal("cd", story.GetComponent<Text>().text);
        Assert.True(Obj("sb2").GetComponent<AudioSource>().isPlaying);

        // A skip once the first voice has ended.
        Engine.Reset();
        story = Story();
        Run(0.1);
        // Here the voice is stopped before the skip, so the skip finds none playing; the story
        // still reaches the second message by 2.7 s.
        Obj("sb1").GetComponent<AudioSource>().Stop();
        story.onSkip();
        Run(2.6);
        Assert.Equal("c", story.GetComponent<Text>().text);
    }

    [Fact]
    public void J30_PointerTiltAndScreen()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        Scroller scroller = Put<Scroller>("Slider");
        scroller.Min_X = -1;
        scroller.Max_X = 2;
        scroller.transform.position = new Vector3(0.5f, 3, 0);
        int events = 0;
        scroller.ActionDownEvent += () => events++;
        scroller.ActionMoveEvent += () => events += 10;
        scroller.ActionUpEvent += () => events += 100;
        Input.mousePosition = new Vector3(540, 960, 0);
        // The mouse handlers are called by name through Engine.Call, one at a time, with
        // Input.mousePosition set beforehand.
        Engine.Call(scroller, "OnMouseDown");
        Assert.False(Cursor.visible);
        // Down at (540, 960) hides the cursor; dragging 192 pixels to the right moves the slider 1
        // unit, to 1.5, and leaves y at 3.
        Input.mousePosition = new Vector3(540 + 192, 0, 0);
        Engine.Call(scroller, "OnMouseDrag");
        Assert.Equal(1.5f, scroller.transform.position.x, 0.001f);
        Assert.Equal(3f, scroller.transform.position.y);
        // 384 pixels would come to 2.5, past Max_X 2, and the slider stays at 1.5 rather than
        // stopping at 2.
        Input.mousePosition = new Vector3(540 + 384, 0, 0);
        Engine.Call(scroller, "OnMouseDrag");
        Assert.Equal(1.5f, scroller.transform.position.x, 0.001f);
        Engine.Call(scroller, "OnMouseUp");
        Assert.True(Cursor.visible);
        // 121 = 1 for the down, 10 for each of the two drags and 100 for the up.
        Assert.Equal(121, events);

        // Horizontal tilt: 0.5 × speed 5 × 1 s = 2.5, taking x from 0.1 to 2.6.
        AccelerometerInput tilt = Put<AccelerometerInput>("Tilt");
        tilt.isHorizontal = true;
        tilt.minX = -5;
        tilt.maxX = 5;
        tilt.speed = 5;
        tilt.transform.position = new Vector3(0.1f, 0, 0);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Run(1);
        Assert.Equal(2.6f, tilt.transform.position.x, 0.001f);
        // Started outside the range, x moves 0.5 back towards it in a second whatever the tilt
        // says: from 6 to 5.5 and from −6 to −5.5.
        tilt.transform.position = new Vector3(6, 0, 0);
        Run(1);
        Assert.Equal(5.5f, tilt.transform.position.x, 0.001f);
        tilt.transform.position = new Vector3(-6, 0, 0);
        Run(1);
        Assert.Equal(-5.5f, tilt.transform.position.x, 0.001f);
        // Vertically, one step a frame inside the bounds and none further out.
        tilt.isHorizontal = false;
        tilt.isVertical = true;
        tilt.minY = -1;
        tilt.maxY = 1;
        // 0.1 in one 0.02 s run equals the 0.1 tilt, so inside the bounds each vertical step is
        // the tilt itself.
        Input.acceleration = new Vector3(0, 0.1f, 0);
        tilt.transform.position = Vector3.zero;
        Run(0.02);
        Assert.Equal(0.1f, tilt.transform.position.y, 0.001f);
        tilt.transform.position = new Vector3(0, 2, 0);
        Run(0.02);
        Assert.Equal(2f, tilt.transform.position.y, 0.001f);

        Assert.Equal(540f, Utils.getX(240));
        Assert.Equal(960f, Utils.percY(400));
        // The back key counts as pressed only once Escape is in Input.keysDown.
        Assert.False(new Utils().isBackKeyPressed());
        Input.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
    }

    [Fact]
    public void J31_ExplosionMovesTheExploderAndHidesItself()
    {
        // After one 0.02 s run the exploder stands where the bomb was, and the bomb's object is
        // inactive.
        Exploder.ExploderObject exploder = Put<Exploder.ExploderObject>("Exploder");
        ExplosionMain bomb = Put<ExplosionMain>("Bomb");
        bomb.transform.position = new Vector3(3, 1, 0);
        Run(0.02);
        Assert.Equal(new Vector3(3, 1, 0), exploder.transform.position);
        Assert.False(bomb.gameObject.activeSelf);
    }

    [Fact]
    public void J32_SavedFlags()
    {
        // A missing key reads as the default, false unless one is given; SetBool stores 0 or 1 as
        // an int, and GetBool then returns the stored value over any default.
        Assert.False(PlayerPrefsX.GetBool("car2"));
        Assert.True(PlayerPrefsX.GetBool("car2", true));
        PlayerPrefsX.SetBool("car2", false);
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        Assert.False(PlayerPrefsX.GetBool("car2", true));
        PlayerPrefsX.SetBool("car3", true);
        Assert.Equal(1, PlayerPrefs.GetInt("car3"));
        Assert.True(PlayerPrefsX.GetBool("car3", false));
        // unlock_All writes every listed key as false, so GetBool with default true gives false
        // for each; the total being the list plus car2 and car3 shows it writes no other key, and
        // holds only if the prefs start this test empty.
        Utils.unlock_All();
        string[] unlocked = { "_1cupcake", "_2cupcake", "_3cupcake", "_5cupcake", "_7cupcake", "_8cupcake", "_9cupcake", "breadsticks", "cola",
            "strawberryshake", "strawberryshake2", "cake", "candy", "cookie", "pancake", "pasta", "applepie", "omelete", "jamslice", "waffles",
            "egg", "lasagne", "sub" };
        Assert.All(unlocked, key => Assert.True(PlayerPrefs.HasKey(key) && !PlayerPrefsX.GetBool(key, true)));
        Assert.Equal(unlocked.Length + 2, PlayerPrefs.All.Count());
    }
}

/// <summary>Counts the messages a script under test sends to it.</summary>
public class Recorder : MonoBehaviour
{
    /// <summary>
    /// Raised only by Done; tests read it to count completion messages.
    /// </summary>
    public int calls;

    void Done() { calls++; }
}
