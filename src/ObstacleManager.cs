/*
 * Spawns obstacle prefabs around the pipe on a timer, either as single launches or as multi-step
 * patterns. When no pattern is active, Update rolls against GameManager.difficulty to choose
 * rotation, the number of copies, the next delay and whether to start a pattern. An active pattern
 * is held in the static patterns, with patternIndex as a countdown, and each later tick runs one
 * step of the matching patternN method until it sets patterns back to 0. Every spawn goes through
 * launchObstacle, which aims this spawner and parents the new obstacles to Stage.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {
    /// <summary>
    /// Spawning gate, cleared in Start and by BacgroudScroller in the goToSky state.
    /// </summary>
    public static bool canPop = false;
	public GameObject Obstacle;
	public GameObject ObstacleBlue;
	GameObject ObstacleToInstantiate;
	public GameObject Stage;
	[HideInInspector]
	public float timeToPop = 2;
	float luckForRot;
	float luck;
	float timer = 0;
	float timerBoss;
	/// <summary>
	/// Active pattern number; 0 means single launches.
	/// </summary>
	public static int patterns;
	/// <summary>
	/// Steps left in the active pattern, counted down by one per tick.
	/// </summary>
	int patternIndex;
	/// <summary>
	/// Holds +1 or -1. It mirrors pattern angles and sets the spin direction of spawned obstacles.
	/// </summary>
	float rotationDir;
	float rotationToPatterns;
	/// <summary>
	/// Degrees added between successive pattern launches. The old copy lets pattern6 restore the
	/// value after zeroing it.
	/// </summary>
	float distanceBeetweenObstaclePattern;
	float oldDistanceBeetweenObstaclePattern;
	bool canRotate = true;
    public static bool vsBoss = false;

	// Use this for initialization
	void Start () {

		// Overrides the field initializer of 2. The statics are reset here because they keep their
		// values across scene loads.
		timeToPop = 0.9f;
        vsBoss = false;
        canPop = false;
	
	}
	
	// Update is called once per frame
	void Update () {

    
        if (canPop && GameManager.state != "pause" && GameManager.state != "noInput" && !GameManager.defeat)
        {
           
		timer += Time.deltaTime;

            if (timer >= timeToPop && patterns == 0)
            {
                float number = 0;

                // The integer Random.Range excludes its maximum, so luckForRot runs from 1 to 9.
                // At difficulty 3, obstacles rotate with a chance of 3 in 9; at difficulty 1 or
                // below they never do.
                luckForRot = Random.Range(1, 10);
                if (luckForRot <= GameManager.difficulty && GameManager.difficulty > 1)
                {
                    canRotate = true;
                    if (Random.Range(0, 2) == 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }
                }
                else
                {
                    canRotate = false;
                }

                // Sets the copy count. A 0–9 roll at or under difficulty gives 2, and a 1–9 roll
                // may raise it to 3. Otherwise another 0–9 roll may give 4, and number stays 0 for
                // one obstacle. At difficulty 2, the 2-or-3 branch comes with a chance of 3 in 10,
                // then 3 with a chance of 2 in 9.
                luck = Random.Range(0, 10);
                if (luck <= GameManager.difficulty)
                {
                    number = 2;
                    luck = Random.Range(1, 10);
                    if (luck <= GameManager.difficulty && GameManager.difficulty >= 2)
                    {
                        number = 3;
                    }
                }
                else if (luck > GameManager.difficulty)
                {
                    luck = Random.Range(0, 10);
                    if (luck <= GameManager.difficulty && GameManager.difficulty >= 2)
                    {
                        number = 4;
                    }
                }

                // Only three delays come out: 1 below difficulty 1, 0.7 at exactly 1, and 0.4
                // above 1, because 0.7 - difficulty is then below -0.3 and gets clamped.
                if (GameManager.difficulty < 1)
                    timeToPop = 1;
                else if (GameManager.difficulty == 1)
                    timeToPop = 0.7f;
                else
                    timeToPop = 0.7f - GameManager.difficulty;
                if (timeToPop <= 0.4f)
                    timeToPop = 0.4f;

                // A 0–24 roll starts a pattern on 1, 2, 3, 4 or 6 when difficulty allows. Any
                // other result launches a single obstacle at a heading of 0 to 359. Starting a
                // pattern launches nothing now; its first step runs after the new timeToPop.
                luck = Random.Range(0, 25);
                
                if (luck == 1 && GameManager.difficulty >= 0.5)
                {                
                    patternIndex = 9;
                    patterns = 1;
                    if (GameManager.difficulty < 2)
                        timeToPop = 0.5f;
                    else
                        timeToPop = 0.35f;
                    distanceBeetweenObstaclePattern = Random.Range(55, 65);
                    if (Random.Range(0, 2) >= 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }
                }
                else if (luck == 2)
                {
                    if (GameManager.difficulty > 1)
                        canRotate = false;
                    patternIndex = 4;
                    patterns = 2;
                    timeToPop = 0.9f;
                    if (GameManager.difficulty < 2)
                        timeToPop = 0.85f;
                    else
                        timeToPop = 0.75f;
                    if (Random.Range(0, 2) >= 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }


                }
                else if (luck == 3 && GameManager.difficulty >= 2)
                {
                    canRotate = false;
                    patternIndex = 9;
                    patterns = 3;
                    timeToPop = 0.8f;
                    if (Random.Range(0, 2) >= 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }
                }
                else if (luck == 4 && GameManager.difficulty >= 1)
                {
                    canRotate = false;
                    patternIndex = 6;
                    patterns = 4;
                    if (GameManager.difficulty < 2)
                        timeToPop = 0.5f;
                    else
                        timeToPop = 0.35f;
                    if (Random.Range(0, 2) >= 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }
                }
                else if (luck == 6 && GameManager.difficulty >= 2)
                {
                    canRotate = false;
                    patternIndex = 24;
                    patterns = 6;
                    if (GameManager.difficulty < 2)
                        timeToPop = 0.5f;
                    else
                        timeToPop = 0.3f;
                    // Pattern6 steps are 55 to 69 degrees apart. The value is saved for the return
                    // half of the sweep.
                    distanceBeetweenObstaclePattern = Random.Range(55, 70);
                    oldDistanceBeetweenObstaclePattern = distanceBeetweenObstaclePattern;

                    if (Random.Range(0, 2) >= 1)
                    {
                        rotationDir = 1;
                    }
                    else
                    {
                        rotationDir = -1;
                    }
                }
                else
                {
                    launchObstacle(number, Random.Range(0, 360));
                }
                timer = 0;
            }
            else if (timer >= timeToPop && patterns == 1)
            {
                // Each pattern method runs one step per tick and resets the timer itself.
                pattern1();
            }
            else if (timer >= timeToPop && patterns == 2)
            {
                pattern2();
            }
            else if (timer >= timeToPop && patterns == 3)
            {
                pattern3();
            }
            else if (timer >= timeToPop && patterns == 4)
            {
                pattern4();
            }
            else if (timer >= timeToPop && patterns == 5)
            {
                pattern5();
            }
            else if (timer >= timeToPop && patterns == 6)
            {
                pattern6();
            }
        }
    }

	/// <summary>
	/// Makes twenty-four launches that sweep one way and then back, mirrored. Index 24 picks a
	/// random base and short delays, and indices 23 to 12 add the step. Index 11 zeroes the step,
	/// so it repeats the previous angle. Index 10 flips rotationDir and restores the step, and
	/// indices 9 to 1 keep adding under the flipped sign. With base 0 and step 60, index 12 is at
	/// 720, 11 at 720, 10 at -720 and 9 at -780.
	/// </summary>
	void pattern6()
	{
        if (patternIndex == 24)
        {
            if (GameManager.difficulty < 2)
                timeToPop = 0.2f;
            else
                timeToPop = 0.15f;
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex == 10)
        {
            if (GameManager.difficulty < 2)
                timeToPop = 0.2f;
            else
                timeToPop = 0.15f;
            if (rotationDir == -1)
                rotationDir = 1;
            else
                rotationDir = -1;
            distanceBeetweenObstaclePattern = oldDistanceBeetweenObstaclePattern;
        }
        else if (patternIndex == 11 && patternIndex > 0)
        {
            distanceBeetweenObstaclePattern = 0;
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            timeToPop = 0.9f - GameManager.timerDif;
            if (timeToPop <= 0.4f)
                timeToPop = 0.4f;
        }
        else
        {
            rotationToPatterns += distanceBeetweenObstaclePattern;
        }
        if (patternIndex != 0)
        { 
                launchObstacle(1, rotationDir * rotationToPatterns);
        }
        timer = 0;
        patternIndex--;
    }

	/// <summary>
	/// Starts from a random angle at index 2. On other even indices the angle steps back 180 and
	/// rotationDir becomes 1, while odd indices repeat the last angle. The pattern ends at 0 with a
	/// delay of 0.75 - timerDif, clamped at 0.4.
	/// </summary>
	void pattern5()
	{
        if (patternIndex == 2)
        {
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            timeToPop = 0.75f - GameManager.timerDif;
            if (timeToPop <= 0.4f)
                timeToPop = 0.4f;
        }
        else if (patternIndex % 2 == 0)
        {
            rotationToPatterns -= 180;
            rotationDir = 1;
        }
        if (patternIndex != 0)
        {
            launchObstacle(1, rotationDir * rotationToPatterns);
        }
        patternIndex--;
        timer = 0;
    }

	/// <summary>
	/// Index 6 only picks the base angle θ and launches nothing. Odd indices then move to θ + 90
	/// and launch two obstacles, or three from difficulty 1.5, and even indices return to θ with
	/// one obstacle. With θ = 30 the five launches face 120, 30, 120, 30 and 120. rotationDir is
	/// not applied here.
	/// </summary>
	void pattern4()
	{
        if (patternIndex == 6)
        {
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            timeToPop = 0.9f - GameManager.timerDif;
            if (timeToPop <= 0.4f)
                timeToPop = 0.4f;
        }
        else if (patternIndex % 2 == 0)
        {
            rotationToPatterns -= 90;
            launchObstacle(1, rotationToPatterns);
        }
        else
        {
            rotationToPatterns += 90;
            if (GameManager.difficulty >= 1.5f)
            {
                launchObstacle(3, rotationToPatterns);
            }
            else
            {
                launchObstacle(2, rotationToPatterns);
            }
        }
        patternIndex--;
        timer = 0;
    }

	/// <summary>
	/// Makes nine steps of three obstacles each, 0.2 seconds apart. Indices 9 to 7 face the random
	/// base, 6 to 4 add 35 degrees, and 3 to 1 add another 35, all mirrored by rotationDir.
	/// Pattern3 starts with canRotate cleared, so launchObstacle keeps all three copies.
	/// </summary>
	void pattern3()
	{
        if (patternIndex == 9)
        {
            timeToPop = 0.2f;
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            timeToPop = 0.9f - GameManager.timerDif;
            if (timeToPop <= 0.4f)
                timeToPop = 0.4f;
        }
        else if (patternIndex % 3 == 0)
        {
            rotationToPatterns += 35;
        }
        if (patternIndex != 0)
        {
            launchObstacle(3, (rotationDir * rotationToPatterns));
        }
        patternIndex--;
        timer = 0;
    }

	/// <summary>
	/// Makes four launches on alternating sides: the base θ, then θ + 180, + 360 and + 540, each
	/// times rotationDir. Each launch has two obstacles below difficulty 2 and three from 2. The
	/// ending delay is 0.25 at difficulty exactly 1 and 0.1 otherwise, with no timerDif term.
	/// </summary>
	void pattern2 ()
	{
        if (patternIndex == 4)
        {
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            if (GameManager.difficulty == 1)
            {
                timeToPop = 0.25f;
            }
            else
            {
                timeToPop = 0.1f;
            }
        }
        else
        {
            rotationToPatterns += 180;
        }
        if (GameManager.difficulty < 2)
        {
            if (patternIndex != 0)
            {
                launchObstacle(2, rotationDir * rotationToPatterns);
            }
        }
        else
        {
            if (patternIndex != 0)
            {
                launchObstacle(3, rotationDir * rotationToPatterns);
            }
        }
        patternIndex--;
        timer = 0; 
    }

	/// <summary>
	/// Makes nine single launches that start at a random angle and step by
	/// distanceBeetweenObstaclePattern, mirrored by rotationDir. With base 100 and step 60 the
	/// headings are 100, 160, … 580, and Euler treats 580 as 220. Afterwards the delay becomes 0.9
	/// - timerDif, clamped at 0.4.
	/// </summary>
	void pattern1 ()
	{

        if (patternIndex == 9)
        {
            if (GameManager.difficulty < 2)
            {
                timeToPop = 0.25f;
            }
            else
            {
                timeToPop = 0.15f;

            }
            rotationToPatterns = Random.Range(0, 360);
        }
        else if (patternIndex <= 0)
        {
            patterns = 0;
            patternIndex = 0;
            rotationToPatterns = 0;
            timeToPop = 0.9f - GameManager.timerDif;
            if (timeToPop <= 0.4f)
                timeToPop = 0.4f;
        }
        else
        {
            rotationToPatterns += distanceBeetweenObstaclePattern;
        }
        if (patternIndex != 0)
        {       
            launchObstacle(1, rotationDir * rotationToPatterns);
        }
        patternIndex--;
        timer = 0;

    }

	/// <summary>
	/// number 0 or 1 spawns one obstacle, 2 adds a copy at 90°, 3 adds copies at 90° and 180°, and
	/// 4 adds only the 180° copy. Only the first obstacle can add score.
	/// </summary>
	void launchObstacle(float number, float rotationToPatterns)
	{

        // && binds tighter than ||, so number 4 always takes the coin flip, and number 3 only
        // while canRotate is set. Heads cuts the launch to one obstacle; tails keeps the copies
        // but stops rotation.
        if (canRotate && number == 3 || number == 4)
        {
            if (Random.Range(0, 2) >= 1)
                number = 1;
            else
                canRotate = false;
        }

        // The blue prefab is used only for rotating launches once score passes 20.
        if (canRotate && GameManager.score > 20)
        {
            ObstacleToInstantiate = ObstacleBlue;
        }
        else
        {
            ObstacleToInstantiate = Obstacle;
        }

        // Single launches turn the spawner relative to its last heading, so their headings
        // accumulate. Pattern steps set an absolute heading, so their computed angles land
        // exactly.
        if (patterns == 0)
            gameObject.transform.Rotate (new Vector3 (0, rotationToPatterns, 0));
        else
            gameObject.transform.rotation = Quaternion.Euler(0, rotationToPatterns, 0);
        GameObject firstObstacle = Instantiate(ObstacleToInstantiate, transform.position, transform.rotation) as GameObject;
        ObstacleMoove firstRota = firstObstacle.GetComponent<ObstacleMoove>();
        
        firstRota.canRotate = canRotate;
        firstRota.rotationDirection = rotationDir;
		firstObstacle.transform.SetParent(Stage.transform);


		if (number >= 2 && number < 4)
  			{
		GameObject secondObstacle = Instantiate(ObstacleToInstantiate, transform.position, transform.rotation) as GameObject;

                ObstacleMoove secondRota =  secondObstacle.GetComponent<ObstacleMoove>();
            
            secondRota.canRotate = canRotate;
                secondRota.canAddScore = false;

               secondRota.rotationDirection = rotationDir;
               
                
                secondObstacle.transform.Rotate(new Vector3 (0, 90, 0));
  		secondObstacle.transform.SetParent(Stage.transform);
  			}
      if (number == 3 || number == 4)
      {
            // Clearing canRotate here means the 180-degree copy never rotates. It also stays
            // cleared for later launches until Update rolls rotation again.
            canRotate = false;
                GameObject thirdObstacle = Instantiate(ObstacleToInstantiate, transform.position, transform.rotation) as GameObject;
              ObstacleMoove thirdRota =  thirdObstacle.GetComponent<ObstacleMoove>();
          
            thirdRota.canRotate = canRotate;
                thirdRota.rotationDirection = rotationDir;
             thirdRota.canAddScore = false;
              
                thirdObstacle.transform.Rotate(new Vector3 (0, 180, 0));     
            thirdObstacle.transform.SetParent(Stage.transform);
  				}
	}
}
