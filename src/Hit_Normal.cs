/*
 * Handles a bullet hit on a target: the target drops under gravity, its animation is stopped or
 * switched to death, it tips over and is destroyed two seconds later. After each hit it counts the
 * targets still live in the scene. When none remain, it adds 100 to the saved UserPoints, advances
 * the mission counter key for the loaded level and sets that level's MissionObjective status to 1.
 * A separate collision check sets the level-6 objective status to 2 when the Player touches the
 * object.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

	void OnCollisionEnter(Collision col)
    {
        // Only level 6 reacts to the player touching this target.
        if (col.gameObject.tag == "Player")
        {
            if (Application.loadedLevel == 6)
            {
                MissionObjective5.MissionStatus = 2;
            }
            return;
        }
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        bullet.enabled = false;
        this.gameObject.rigidbody.useGravity = true;
        this.SendMessage("Suspend",true);
        if (this.gameObject.animation != null)
        {
            if (this.gameObject.tag == "crow")
            {
                this.gameObject.animation.Play("death");
                // After retagging, the mission screens count this crow with the fish until it is gone.
                this.gameObject.tag = "Fish";
            }
            else
                this.gameObject.animation.Stop();
        }
        else
        {
            // When the Animation sits on children instead, only the first one found is stopped.
            Animation[] childanims = this.gameObject.GetComponentsInChildren<Animation>();
            if (childanims.Length > 0)
                childanims[0].Stop();
        }
        // Adds -90 degrees about Z over 0.3 seconds so the target tips onto its side.
        iTween.RotateAdd(this.gameObject, new Vector3(0,0,-90), 0.3f);

        AddAudio(hit.point);
        base.OnHit(hit, bullet);
        // Dead targets stay tagged until the delayed Destroy runs, but they are suspended, so only
        // the live crows and the fish not yet shot count; none left means this is the last one.
        var targetsLeft = GameObject.FindGameObjectsWithTag("crow").Length;
        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("Fish"))
        {
            AS_BulletHiter hiter = fish.GetComponent<AS_BulletHiter>();
            // A fish without a hiter component always counts as still live.
            if (hiter == null || !hiter.Suspended)
                targetsLeft++;
        }
        if (targetsLeft == 0)
        {
            // Each level index has its own CurrentMission key and objective class; the branches
            // differ only in those.
            if (Application.loadedLevel == 2)
            {
                // A missing key reads as 0, so the first completion stores 100 points.
                int points = PlayerPrefs.GetInt("UserPoints");
                points += 100;
                PlayerPrefs.SetInt("UserPoints", points);

                int currentMission = PlayerPrefs.GetInt("CurrentMission");
                currentMission++;
                PlayerPrefs.SetInt("CurrentMission", currentMission);

                PlayerPrefs.Save();
                MissionObjective.MissionStatus = 1;
            }
            else if (Application.loadedLevel == 3)
            {
                int points = PlayerPrefs.GetInt("UserPoints");
                points += 100;
                PlayerPrefs.SetInt("UserPoints", points);

                int currentMission = PlayerPrefs.GetInt("CurrentMission_2");
                currentMission++;
                PlayerPrefs.SetInt("CurrentMission_2", currentMission);

                PlayerPrefs.Save();
                MissionObjective2.MissionStatus = 1;
            }
            else if (Application.loadedLevel == 4)
            {
                int points = PlayerPrefs.GetInt("UserPoints");
                points += 100;
                PlayerPrefs.SetInt("UserPoints", points);

                int currentMission = PlayerPrefs.GetInt("CurrentMission_3");
                currentMission++;
                PlayerPrefs.SetInt("CurrentMission_3", currentMission);

                PlayerPrefs.Save();
                MissionObjective3.MissionStatus = 1;
            }
            else if (Application.loadedLevel == 5)
            {
                int points = PlayerPrefs.GetInt("UserPoints");
                points += 100;
                PlayerPrefs.SetInt("UserPoints", points);

                int currentMission = PlayerPrefs.GetInt("CurrentMission_4");
                currentMission++;
                PlayerPrefs.SetInt("CurrentMission_4", currentMission);

                PlayerPrefs.Save();
                MissionObjective4.MissionStatus = 1;
            }

            else if (Application.loadedLevel == 6)
            {
                int points = PlayerPrefs.GetInt("UserPoints");
                points += 100;
                PlayerPrefs.SetInt("UserPoints", points);

                int currentMission = PlayerPrefs.GetInt("CurrentMission_5");
                currentMission++;
                PlayerPrefs.SetInt("CurrentMission_5", currentMission);

                PlayerPrefs.Save();
                MissionObjective5.MissionStatus = 1;
            }
        }
        // The two-second delay keeps the object in the scene, tagged but suspended, so the
        // tip-over plays out before removal.
        Destroy(this.gameObject, 2);
    }
}
