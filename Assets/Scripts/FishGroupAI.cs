/*
 * Steers a leader transform toward random goal points inside a 100-by-100 square centred on its
 * starting position. It moves the leader forward slowly and turns it gradually toward the goal.
 * When a forward ray hits a collider tagged ISLAND, the goal is reset to this component's own
 * position. Awake builds the bounding square from Trs_Reader, so that reference must be assigned
 * before the scene starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FishGroupAI : MonoBehaviour {

    public Transform Trs_Reader;        // 따라갈 객체(리더)
    public Vector3 Vec3_GoalLine;       // 따라갈 방향(리더의 골라인)
    /// <summary>
    /// The four points are min x, max x, min z and max z, each 50 units from the start; only their
    /// x or z component is read.
    /// </summary>
    public Vector3[] Vec3_LimitLine = new Vector3[4];
    float GoalDistance;
    Vector3 Dir;                        // 리더의 골라인 방향
    RaycastHit _hit;

   void Awake () {
        Vec3_GoalLine = Trs_Reader.position;
        Vec3_LimitLine[0] = new Vector3(Trs_Reader.position.x - 50.0f, Trs_Reader.position.y, Trs_Reader.position.z);
        Vec3_LimitLine[1] = new Vector3(Trs_Reader.position.x + 50.0f, Trs_Reader.position.y, Trs_Reader.position.z);
        Vec3_LimitLine[2] = new Vector3(Trs_Reader.position.x, Trs_Reader.position.y, Trs_Reader.position.z - 50.0f);
        Vec3_LimitLine[3] = new Vector3(Trs_Reader.position.x, Trs_Reader.position.y, Trs_Reader.position.z + 50.0f);
    }
	
	void Update () {       
        StartCoroutine(Cou_Update());
    }

    IEnumerator Cou_Update () {
        GoalDistance = Vector3.Distance(Trs_Reader.position, Vec3_GoalLine);

        // 리더와 리더의 골라인 거리차가 지정한 수치보다 크면 리더를 따라간다
        if (10.0f < GoalDistance) {
            // The leader moves 0.05 units along its own forward axis every frame. Its rotation
            // blends toward the goal at deltaTime * 0.5, so it curves toward the goal instead of
            // snapping.
            Dir = Vec3_GoalLine - Trs_Reader.position;
            Trs_Reader.Translate(Vector3.forward * 0.05f);
            Trs_Reader.rotation = Quaternion.Lerp(Trs_Reader.rotation, Quaternion.LookRotation(Dir), Time.deltaTime * 0.5f);
        } else {
            // A new goal is drawn once the leader is within 10 units of the current one; the goal
            // stays at the leader's height.
            Vec3_GoalLine = new Vector3(Random.Range(Vec3_LimitLine[0].x, Vec3_LimitLine[1].x), Trs_Reader.position.y, Random.Range(Vec3_LimitLine[2].z, Vec3_LimitLine[3].z));
        }

        Debug.DrawRay(Trs_Reader.position, Trs_Reader.forward * 20.0f, Color.blue);

        // The 20-unit ray matches the blue debug ray drawn above it.
        if (Physics.Raycast(Trs_Reader.position, Trs_Reader.forward, out _hit, 20.0f)) {
            if (_hit.collider.CompareTag("ISLAND")) {
                Vec3_GoalLine = transform.position;

                // GoalDistance still holds the distance to the previous goal, computed at the top
                // of this pass.
                if (10.0f > GoalDistance) {
                    Dir = Vec3_GoalLine - Trs_Reader.position;
                    Trs_Reader.Translate(Vector3.forward * 0.05f);
                    Trs_Reader.rotation = Quaternion.Lerp(Trs_Reader.rotation, Quaternion.LookRotation(Dir), Time.deltaTime * 0.5f);
                }
            }
        }
        yield return null;
    }
}
