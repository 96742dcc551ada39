/*
 * Runs one round of a swipe-to-throw ball game. Start picks the ball count from the saved
 * "levelselect" and places the ticket pickup. Update first checks the level's target score, then
 * turns a press and forward drag on the "Track" collider into a thrown copy of the ball.
 * call_particals messages setscore, increaseball, increaseticket and scoremultiple, and the static
 * slot fields no_extraball, no_ticket and randdom_multiple index extraballposition, with 50
 * meaning no pickup placed. The round ends through completed when the target is reached, or
 * through is_gameovers when the balls run out.
 */
using System;
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class throwAllBall : MonoBehaviour{
  public static int ball_no = 0;
	/// <summary>
	/// power scales the force toward the aim point; speed sets the initial forward velocity of each
	/// thrown ball.
	/// </summary>
	public int power, speed;
	RaycastHit hit;
	Ray ray;
	internal Vector3 position, targetposition;
	public GameObject ball;
	internal bool isBallTouch = false;
	public int hitPointY = 25;
	internal int uperLimit = 20;
	internal int maxLimitZ = 40;
	public GameObject football;
	/// <summary>
	/// Balls left to throw; being static it keeps its value between scene loads until Start sets it
	/// again.
	/// </summary>
	public static int totalball = 6;
	public  int ballno_1user;
	public  int ballno_2user;
	public TextMesh text_totalball;
	public TextMesh text_multiple;
	public TextMesh text_score;
	/// <summary>
	/// Running total; each hit is multiplied by the multiplier in force when that hit is added.
	/// </summary>
	int score;
	public bool is_first_round = false;
	public GameObject gameover;
	public AudioClip audio_gameover;
	public AudioClip audio_swipe;
	public GUIText text_scores;
	public GUIText text_highscore;
	public GUIText text_ticket;
	public GUIText text_totalticket;
	public GUIText text_scores1;
	public GUIText text_highscore1;
	public GUIText text_ticket1;
	public GUIText text_totalticket1;
	public int bestscore;
	public GameObject resume_btn;
	public GameObject facebook_btn;
	public int total_ticket;
	/// <summary>
	/// Integers truncated from ray hit points: z_down at press, z_up at release, while x_down and
	/// y_point refresh every frame the ray lands on the track.
	/// </summary>
	int z_down, x_down, z_up, y_point;
	float timer = 0.0f;
	Vector3 start_position;
	public bool is_gameover = false;
 /// <summary>
 /// Slot indexes read by call_particals, which compares each cylinder's number with them; the code
 /// keeps the three slots different from one another.
 /// </summary>
 public static int no_extraball = 50;
	public Transform[] extraballposition;
	public GameObject extraball;
  public static int no_ticket = 50;
	public GameObject extra_ticket;
	public static int randdom_multiple = 50;
	public GameObject compl_panel;
	public GameObject extra_multiple;
	/// <summary>
	/// Starts at 1 and rises by one for each multiplier pickup, so it also forms the "Nx" label.
	/// </summary>
	public int no_multiple = 1;
	public Material[] ball_mat;
	/// <summary>
	/// Cleared on first completion so Update calls completed only once per round.
	/// </summary>
	public bool onetime = true;
	/// <summary>
	/// Set by completed; is_gameovers checks it so a completed round does not also show the
	/// game-over screen.
	/// </summary>
	public bool completbool = false;
	public bool is_pause = false;

	/// <summary>
	/// Bounds used by checkLimit.
	/// </summary>
	internal int minLimitX = -9;
	internal int minLimitY = 6;
	internal int maxLimitX = 9;
	internal int maxLimitY = 80;

	/// <summary>
	/// Maps levelselect 1 to 15 to a ball count, e.g. level 9 gives 20 balls; any other value
	/// leaves the static totalball as it was.
	/// </summary>
	public virtual  void  Start (){
		completbool = false;
		if (PlayerPrefs.GetInt("levelselect") == 1)
			totalball = 4;
		else if (PlayerPrefs.GetInt("levelselect") == 2)
			totalball = 6;
		else if (PlayerPrefs.GetInt("levelselect") == 3)
			totalball = 8;
		else if (PlayerPrefs.GetInt("levelselect") == 4)
			totalball = 10;
		else if (PlayerPrefs.GetInt("levelselect") == 5)
			totalball = 12;
		else if (PlayerPrefs.GetInt("levelselect") == 6)
			totalball = 14;
		else if (PlayerPrefs.GetInt("levelselect") == 7)
			totalball = 16;
		else if (PlayerPrefs.GetInt("levelselect") == 8)
			totalball = 18;
      else if (PlayerPrefs.GetInt("levelselect") == 9)
			totalball = 20;
		else if (PlayerPrefs.GetInt("levelselect") == 10)
			totalball = 21;
		else if (PlayerPrefs.GetInt("levelselect") == 11)
			totalball = 22;
		else if (PlayerPrefs.GetInt("levelselect") == 12)
			totalball = 23;
		else if (PlayerPrefs.GetInt("levelselect") == 13)
			totalball = 24;
		else if (PlayerPrefs.GetInt("levelselect") == 14)
			totalball = 25;
		else if (PlayerPrefs.GetInt("levelselect") == 15)
			totalball = 26;
      is_pause = false;
		text_totalball.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(String.Empty, totalball);
		// Random.Range with ints excludes the upper bound, so the ticket slot is 2 to 5; it is
		// rerolled while it equals the multiplier or extra-ball slot.
		no_ticket = UnityEngine.Random.Range(2, 6);
		while ((((no_ticket == randdom_multiple) || (no_ticket == no_extraball))))
			no_ticket = UnityEngine.Random.Range(2, 6);
		// The pickup sits 1.5 units above the slot transform, so extraballposition needs at least
		// six entries here.
		extra_ticket.transform.position = new Vector3((extraballposition[no_ticket]).transform.position.x, (extraballposition[no_ticket]).transform.position.y + 1.5f, (extraballposition[no_ticket]).transform.position.z);
		randdom_multiple = 50;
		no_extraball = 50;
		return;
	}

	/// <summary>
	/// Adds the hit times the multiplier, e.g. 100 at 2x adds 200, then shows score over the level
	/// target; these targets must match the ones Update checks.
	/// </summary>
	public virtual  void  setscore ( int scr  ){
		score += (scr * no_multiple);
		if (PlayerPrefs.GetInt("levelselect") == 1)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/200");
		if (PlayerPrefs.GetInt("levelselect") == 2)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/350");
		if (PlayerPrefs.GetInt("levelselect") == 3)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/400");
		if (PlayerPrefs.GetInt("levelselect") == 4)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/550");
		if (PlayerPrefs.GetInt("levelselect") == 5)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/600");
		if (PlayerPrefs.GetInt("levelselect") == 6)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/750");
		if (PlayerPrefs.GetInt("levelselect") == 7)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/800");
		if (PlayerPrefs.GetInt("levelselect") == 8)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/900");
    if (PlayerPrefs.GetInt("levelselect") == 9)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1000");
		if (PlayerPrefs.GetInt("levelselect") == 10)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1200");
		if (PlayerPrefs.GetInt("levelselect") == 11)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1500");
		if (PlayerPrefs.GetInt("levelselect") == 12)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1600");
		if (PlayerPrefs.GetInt("levelselect") == 13)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1750");
		if (PlayerPrefs.GetInt("levelselect") == 14)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/1900");
		if (PlayerPrefs.GetInt("levelselect") == 15)
			text_score.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, score), "/2000");
		return;
	}

	/// <summary>
	/// Hides the pickup and sets its slot to 50 so no cylinder grants the extra ball again until a
	/// new slot is drawn.
	/// </summary>
	public virtual  void  increaseball (){
		totalball++;
		text_totalball.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(String.Empty, totalball);
		extraball.active = false;
		no_extraball = 50;
		return;
	}

	/// <summary>
	/// The new slot is Random.Range(0, 1000) % 6 + 1, i.e. 1 to 6; e.g. 997 % 6 = 1 gives slot 2.
	/// </summary>
	public virtual  void  increaseticket (){
		total_ticket += 5;
		no_ticket = (UnityEngine.Random.Range(0, 1000) % 6) + 1;
		while ((((no_ticket == randdom_multiple) || (no_ticket == no_extraball))))
			no_ticket = (UnityEngine.Random.Range(0, 1000) % 6) + 1;
		// Slot 6 is possible here, so extraballposition needs at least seven entries.
		extra_ticket.transform.position = new Vector3((extraballposition[no_ticket]).transform.position.x, (extraballposition[no_ticket]).transform.position.y + 1.5f, (extraballposition[no_ticket]).transform.position.z);
		return;
	}

	/// <summary>
	/// Raises the multiplier for all later hits, shows e.g. "2x", hides the pickup and clears its
	/// slot to 50.
	/// </summary>
	public virtual  void  scoremultiple (){
		no_multiple++;
		text_multiple.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(String.Empty, no_multiple), "x");
		extra_multiple.active = false;
		randdom_multiple = 50;
		return;
	}

	/// <summary>
	/// Shows the completion panel, raises the saved "levels" to the selected level when that is not
	/// lower, keeps the higher of saved and current score as "highscore", and adds this round's
	/// tickets to the saved "alltickets".
	/// </summary>
	public virtual  void  completed (){
		PlayerPrefs.SetInt("Alladscallings", 2);
		completbool = true;
		compl_panel.SetActive(true);
		if (PlayerPrefs.GetInt("levelselect") >= PlayerPrefs.GetInt("levels"))
			PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levelselect"));
		text_scores.text = RuntimeServices.op_Addition(String.Empty, score);
		text_scores1.text = RuntimeServices.op_Addition(String.Empty, score);
		bestscore = PlayerPrefs.GetInt("highscore");
		if (bestscore < score){
			bestscore = score;
			PlayerPrefs.SetInt("highscore", bestscore);
		}
		text_highscore.text = RuntimeServices.op_Addition(String.Empty, bestscore);
		text_highscore1.text = RuntimeServices.op_Addition(String.Empty, bestscore);
		text_ticket.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
		text_ticket1.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
		int alltickets = total_ticket + PlayerPrefs.GetInt("alltickets");
		PlayerPrefs.SetInt("alltickets", alltickets);
		text_totalticket.text = RuntimeServices.op_Addition(String.Empty, alltickets);
		text_totalticket1.text = RuntimeServices.op_Addition(String.Empty, alltickets);
		return;
	}

	public virtual void Update (){
		// These checks run before the pause test, so a round can still complete while paused;
		// onetime stops a second call.
		if ((PlayerPrefs.GetInt("levelselect") == 1) && ((score >= 200) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 2) && ((score >= 350) && onetime)){
			onetime = false;
			completed();
		}
    if ((PlayerPrefs.GetInt("levelselect") == 3) && ((score >= 400) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 4) && ((score >= 550) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 5) && ((score >= 600) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 6) && ((score >= 750) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 7) && ((score >= 800) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 8) && ((score >= 900) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 9) && ((score >= 1000) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 10) && ((score >= 1200) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 11) && ((score >= 1500) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 12) && ((score >= 1600) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 13) && ((score >= 1750) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 14) && ((score >= 1900) && onetime)){
			onetime = false;
			completed();
		}
		if ((PlayerPrefs.GetInt("levelselect") == 15) && ((score >= 2000) && onetime)){
			onetime = false;
			completed();
		}
		if (is_pause) return;
		// All throw handling needs this ray from the camera through the pointer to hit some
		// collider.
		ray = (Camera.main).ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray.origin, ray.direction, out hit)){
			// On press over the track, records the press depth and parks the ball template at the
			// start point; x_down still holds the value from an earlier frame because it is
			// refreshed further down.
			if ((Input.GetButtonDown("Fire1")) && (((hit.collider).tag == "Track"))){
				isBallTouch = true;
				z_down = (int)hit.point.z;
				UnityEngine.Debug.Log("mousedown  =  ");
				start_position = new Vector3(x_down, 0.5578865f, 3);
				ball.transform.position = start_position;
				// Sleep halts the template's physics so it stays where it was put.
				ball.GetComponent<Rigidbody>().Sleep();
			}
			// Refreshes every frame the pointer is over the track; truncation to int turns e.g.
			// 3.8 into 3.
			if ((hit.collider).tag == "Track"){
				isBallTouch = true;
				y_point = (int)hit.point.y;
				x_down = (int)hit.point.x;
			}
			if ((Input.GetButtonUp("Fire1")) && (isBallTouch)){
				z_up = (int)hit.point.z;
				Vector3 targetPoint = hit.point;
				// The aim point keeps its x and z but takes the track height last recorded.
				targetPoint.y = y_point;
				hit.point = targetPoint;
				UnityEngine.Debug.Log("mouseup  =  ");
				// The drag must move forward more than 3 units in z, e.g. press at z 5 and release
				// at z 9 throws, release at z 8 does not.
				if ((z_up - z_down) > 3){
					if (!is_gameover){
						UnityEngine.Debug.Log("fire  =  ");
						// When the count reaches 0 the game-over coroutine starts, yet the last
						// ball below is still thrown.
						totalball--;
						text_totalball.GetComponent<TextMesh>().text = RuntimeServices.op_Addition(String.Empty, totalball);
						if (totalball <= 0){
							is_gameover = true;
							UnityEngine.Debug.Log("Gameover");
							StartCoroutine(is_gameovers());
						}
						// A copy of the template is thrown; the "current ball" preference must be
						// a valid index into ball_mat.
						GameObject go = (GameObject)UnityEngine.Object.Instantiate(ball, start_position, transform.rotation);
						go.GetComponent<Renderer>().material = ball_mat[PlayerPrefs.GetInt("current ball")];
						// The force toward the aim point is applied at the next physics step, on
						// top of the forward velocity set on the next line.
						go.GetComponent<Rigidbody>().AddForce((hit.point - transform.position) * power);
						go.GetComponent<Rigidbody>().velocity = Vector3.forward * speed;
            if (PlayerPrefs.GetInt("sound") == 1)
            GetComponent<AudioSource>().PlayOneShot(audio_swipe);
						// After a throw leaving an even, non-zero count, the extra-ball pickup
						// moves to a free slot from 2 to 5; with at most two other slots taken a
						// free value always exists, so the loop ends.
						if ((totalball % 2) == 0 && (totalball != 0)){
							no_extraball = UnityEngine.Random.Range(2, 6);
							while ((no_extraball == randdom_multiple) || (no_extraball == no_ticket)){
								no_extraball = UnityEngine.Random.Range(2, 6);
								UnityEngine.Debug.Log(RuntimeServices.op_Addition("no_extraball = ", no_extraball));
							}
							UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("no_extraball = ", no_extraball), "  extra arr  =  "), extraballposition.Length));
							extraball.transform.position = new Vector3((extraballposition[no_extraball]).transform.position.x, (extraballposition[no_extraball]).transform.position.y + 1.5f, (extraballposition[no_extraball]).transform.position.z);
							extraball.active = true;
						}
						// With 2 balls left the pickup just placed is removed again, so no extra
						// ball is offered at that point.
						if (totalball == 2){
							no_extraball = 50;
							extraball.active = false;
						}
						// An odd count places the multiplier pickup instead, e.g. 5 left places
						// the multiplier, 4 left the extra ball.
						if ((totalball % 2) == 1 && (totalball != 0)){
							randdom_multiple = UnityEngine.Random.Range(2, 6);
							while ((randdom_multiple == no_extraball) || (randdom_multiple == no_ticket))
								randdom_multiple = UnityEngine.Random.Range(2, 6);
							UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("randdom_multiple = ", randdom_multiple), "  extra arr  =  "), extraballposition.Length));
							extra_multiple.transform.position = new Vector3((extraballposition[randdom_multiple]).transform.position.x, (extraballposition[randdom_multiple]).transform.position.y + 1.5f, (extraballposition[randdom_multiple]).transform.position.z);
							extra_multiple.active = true;
						}
					}
				}
				// Touch state clears after every release, whether or not a ball was thrown.
				isBallTouch = false;
				return;
			}
		}
		return;
	}
	/// <summary>
	/// Clears the pause flag after 0.2 seconds of scaled game time.
	/// </summary>
	public virtual IEnumerator resetpause (){
		yield return new UnityEngine.WaitForSeconds(0.2f);
		is_pause = false;
	}
	/// <summary>
	/// Shows the same summary as completed and saves a higher score, but only displays the ticket
	/// total without storing it, and sets "Alladscallings" to 3.
	/// </summary>
	public virtual  void  pause (){
		is_pause = true;
		text_scores.text = RuntimeServices.op_Addition(String.Empty, score);
		text_scores1.text = RuntimeServices.op_Addition(String.Empty, score);
		bestscore = PlayerPrefs.GetInt("highscore");
		if (bestscore < score){
			bestscore = score;
			PlayerPrefs.SetInt("highscore", bestscore);
		}
		text_highscore.text = RuntimeServices.op_Addition(String.Empty, bestscore);
		text_highscore1.text = RuntimeServices.op_Addition(String.Empty, bestscore);
		text_ticket.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
		text_ticket1.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
		int alltickets = total_ticket + PlayerPrefs.GetInt("alltickets");
		text_totalticket.text = RuntimeServices.op_Addition(String.Empty, alltickets);
		text_totalticket1.text = RuntimeServices.op_Addition(String.Empty, alltickets);
		PlayerPrefs.SetInt("Alladscallings", 3);
		return;
	}

	public virtual IEnumerator is_gameovers (){
		if (!completbool){
			if (totalball <= 0){
				// Slowing time to 0.2 stretches the 1.03-second wait to about 5.15 real seconds;
				// the later completbool check catches the last ball reaching the target during
				// these waits.
				yield return new UnityEngine.WaitForSeconds(1);
				Time.timeScale = 0.2f;
				yield return new UnityEngine.WaitForSeconds(1.03f);
				Time.timeScale = 1.0f;
				yield return new UnityEngine.WaitForSeconds(1.5f);
				if (completbool) yield break;
				gameover.active = true;
				if (PlayerPrefs.GetInt("sound") == 1)
					GetComponent<AudioSource>().PlayOneShot(audio_gameover);
				text_scores.text = RuntimeServices.op_Addition(String.Empty, score);
				text_scores1.text = RuntimeServices.op_Addition(String.Empty, score);
				bestscore = PlayerPrefs.GetInt("highscore");
				if (bestscore < score){
					bestscore = score;
					PlayerPrefs.SetInt("highscore", bestscore);
				}
				text_highscore.text = RuntimeServices.op_Addition(String.Empty, bestscore);
				text_highscore1.text = RuntimeServices.op_Addition(String.Empty, bestscore);
				PlayerPrefs.SetInt("Alladscallings", 1);
			}
			// Tickets are added to the saved "alltickets" here, so a round that ends through this
			// path counts them once.
			text_ticket.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
			text_ticket1.text = RuntimeServices.op_Addition(String.Empty, total_ticket);
			int alltickets = total_ticket + PlayerPrefs.GetInt("alltickets");
			PlayerPrefs.SetInt("alltickets", alltickets);
			text_totalticket.text = RuntimeServices.op_Addition(String.Empty, alltickets);
			text_totalticket1.text = RuntimeServices.op_Addition(String.Empty, alltickets);
			resume_btn.active = false;
			facebook_btn.active = true;
		}
	}
	/// <summary>
	/// True only strictly inside x -9 to 9 and y 6 to 80; a point at x = 9 returns false.
	/// </summary>
	public virtual  bool checkLimit(Vector3 cursorPosition)
    {
		bool status = false;
		if (cursorPosition.x > minLimitX && cursorPosition.x < maxLimitX && cursorPosition.y > minLimitY && cursorPosition.y < maxLimitY)
		{
			status = true;
		}
		return status;
	}

	/// <summary>
	/// After 4 seconds, stops the template, moves it and the main camera to fixed positions, and
	/// sends "destroy_pin" to the object named "Cube".
	/// </summary>
	public virtual IEnumerator resetball (){
		yield return new UnityEngine.WaitForSeconds(4);
		ball.GetComponent<Rigidbody>().Sleep();
		ball.transform.position = new Vector3(0.1837782f, 7.914799f, 14.86812f);
		GameObject.Find("Main Camera").transform.position = new Vector3(2.483471f, 35.48146f, -24.60332f);
		GameObject.Find("Cube").SendMessage("destroy_pin");
	}
}
