/*
 * Runs a one-shot selfie sequence on this camera. CapturePic tweens the viewport to full screen,
 * flashes, plays a sound and renders the view onto a tk2d sprite, then saves a smaller PNG for the
 * level under the persistent data path. ResumeGamePlayAfterSelfi tweens the viewport back and
 * triggers the prisoner's selfie-down animation. It then slides the view off to the left and
 * completes the level through the HUD. The takeHiResShot flag blocks a second capture until the
 * view has returned.
 */
using UnityEngine;
using System.Collections;

using System.IO;


public class HiResScreenShots : MonoBehaviour {

	tk2dSprite Sp;

	public int selfiFactor = 4;


	int Width;

	int Height;


	bool isRunning;

	bool takeHiResShot = true;

	public static string ScreenShotName() {
		Debug.Log("DataPath"+Application.persistentDataPath);
		string path = Application.persistentDataPath;
		// Example: at level 3 the path ends in screen_3.png, so replaying a level overwrites its
		// earlier file.
		return string.Format("{0}/{1}_{2}.png",
		                     path,
		                     "screen",
							 Constants.Selected_Level
		                     );
	}

	GameObject hud;

	Rect preRectVal;
	Camera SelfiCamera;
	public tk2dSpriteFromTexture dynamicSprite;

	void Start () {
		hud = GameObject.FindGameObjectWithTag("Hud");
		SelfiCamera = GetComponent<Camera>();
		Width = 800;
		Height = 480;
	}

	public void TakeHiResShot() {
		takeHiResShot = true;
	}

	public void CapturePic()
	{
		if(takeHiResShot)
			StartCoroutine(LetMeTakeSelfi());
	}

	/// <summary>
	/// Renders the camera once into a temporary render texture of the given size and copies it into
	/// a new RGB texture the caller owns; the camera target and active render texture are reset so
	/// later frames draw to screen again.
	/// </summary>
	Texture2D DesiredSizeScreenShot(int resWidth, int resHeight)
	{
		RenderTexture rt = new RenderTexture(resWidth, resHeight, 1);
		SelfiCamera.targetTexture = rt;
		Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
		SelfiCamera.Render();
		RenderTexture.active = rt;
		screenShot.ReadPixels(new Rect(0,0,resWidth, resHeight), 0, 0);
		screenShot.Apply();
		
		SelfiCamera.targetTexture = null;
		RenderTexture.active = null;
		
		Destroy(rt);
		
		return screenShot;
	}

	float stepper;

	public float speed = 0.01f;

	IEnumerator LetMeTakeSelfi()
	{
		GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT).SetActive (false);
		takeHiResShot = false;
		
		stepper = 0f;
		preRectVal = SelfiCamera.rect;

		// With speed 0.01 the loop runs about 101 frames; Lerp clamps t, so y reaches 0 once
		// stepper hits 0.3, while width and height ease from their current values toward full
		// screen.
		while(stepper <= 1f)
		{
			SelfiCamera.rect = new Rect(
				0,
				Mathf.Lerp(
					preRectVal.y,
					0F,
					stepper + 0.7f),
				Mathf.Lerp(
					SelfiCamera.rect.width,
					1f,
					stepper+0.05f
					),
				Mathf.Lerp(
					SelfiCamera.rect.height,
					1f,
					stepper
				));

			stepper += speed;
			yield return new WaitForEndOfFrame();
		}

		gameObject.GetComponent<FlashBang>().MineHit();
		gameObject.audio.Play();

		dynamicSprite.gameObject.SetActive(true);
		dynamicSprite.texture = DesiredSizeScreenShot(Width, Height);
		dynamicSprite.ForceBuild();

		// With the default selfiFactor of 4 the saved image is 200 by 120 pixels.
		Texture2D storedSelfi = DesiredSizeScreenShot(Width/selfiFactor, Height/selfiFactor);
		
		byte[] bytes = storedSelfi.EncodeToPNG();
		Destroy(storedSelfi);
		string filename = ScreenShotName();
		System.IO.File.WriteAllBytes(filename, bytes);
		
		takeHiResShot  = false;
		StartCoroutine(ResumeGamePlayAfterSelfi ());
		yield return null;
	}

	IEnumerator ResumeGamePlayAfterSelfi ()
	{
		yield return new WaitForSeconds(0.8F);
		stepper = 1f;
		// This leaves stepper equal to speed, 0.01 by default, so the return tween starts one step
		// in.
		stepper -= (stepper - speed);
		while(stepper <= 1f)
		{
			SelfiCamera.rect = new Rect(
				0,
				Mathf.Lerp(SelfiCamera.rect.y, preRectVal.y, stepper),
				Mathf.Lerp(SelfiCamera.rect.width, preRectVal.width, stepper),
				Mathf.Lerp(SelfiCamera.rect.height, preRectVal.height, stepper));

			stepper += speed;
			yield return new WaitForEndOfFrame();
		}


		takeHiResShot  = true;
		yield return new WaitForSeconds (0.10f);

		GameObject pl = null;
		GameObject[] pls = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_PLAYER);
		// Only the player-tagged object named stickman prisoner receives the selfie-down trigger.
		foreach(GameObject g in pls) if(g.name == "stickman prisoner") { pl = g; pl.GetComponent<Animator>().SetTrigger("SelfiDownTrigger"); }

		stepper = 0f;
		while(stepper <= 1f)
		{
			SelfiCamera.rect = new Rect(
				Mathf.Lerp(
					SelfiCamera.rect.x,
					-0.3f,
					stepper
				),
				SelfiCamera.rect.y,
				SelfiCamera.rect.width,
				SelfiCamera.rect.height);

			stepper += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds (1.0f);
		GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<Animator>().enabled = false;
		hud.GetComponent<HudScript>().lvlComplete(true);
		gameObject.SetActive(false);
	}


	IEnumerator TweenCamera()
	{
		while(stepper <= 1f)
		{
			SelfiCamera.rect = new Rect(
				Mathf.Lerp(
					SelfiCamera.rect.x,
					-0.3f,
					stepper
				),
				SelfiCamera.rect.y,
				SelfiCamera.rect.width,
				SelfiCamera.rect.height);
			
			stepper += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
	}
}
