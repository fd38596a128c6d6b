/*
 * Runs one patrolling creature that walks a list of waypoint transforms with a NavMeshAgent, then
 * chases and bites the player once the player comes close. The behaviour runs only when
 * iAnimalIndex is 101. Each frame checks the player's distance and picks one of two branches. In
 * the patrol branch the agent steers to t_CurrentPath and moves on to a neighbouring waypoint on
 * arrival. In the chase branch the agent is switched off and the transform is moved by hand; an
 * attack then starts a 5-second wait that forces the patrol branch. Start must run first, because
 * it sets t_CurrentPath.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class FishAI : MonoBehaviour {
   NavMeshAgent mAgent;

   public Animator mAnimator;
   public Transform t_Player; //메인캐릭터 
   public int iAnimalIndex;

   //공격속도
   private float fCurrentTime = 5f;
    private float fLastTime; //이전 공격시간 (ex.1.2f)
    private float fAttackSpeed = 1.4f; //공격속도 (ex.1.4f)

   bool mIsDead;
   /// <summary>
   /// True means the creature may chase. It is false for 5 seconds after each attack, which keeps
   /// it in the patrol branch.
   /// </summary>
   private bool bWaitAttackState = true;
   private bool bAttackState;

   // Use this for initialization
   void Start () {
      mAgent = GetComponent<NavMeshAgent>();
      mAnimator = GetComponent<Animator>();

      // Patrol starts at waypoint 0, so lst_Path01 needs at least one entry. Only element 1 of
      // iPathIndex is ever used.
      iPathIndex[1] = 0;
      t_CurrentPath = lst_Path01[iPathIndex[1]];
   }

   public Transform _transform;
      public AnimalInfo _animalInfo;

   public List<Transform> lst_Path01 = new List<Transform>();
   int[] iPathIndex = new int[10];
   Transform t_CurrentPath; //저장되는곳 
   public float EnemyPathDistance = 1.5f;//서로의 범위
   public float EnemyDistanceRun = 1f;//적과 플레이어의 도망치는 거리
   public float EnemyPlayerRangeDisance = 3f;//적과 플레이어의 범위
   public float EnemyAttackDistance = 1.1f;

   bool IsNavMeshMoving
   {
      get
      {
         return (mAgent.velocity.magnitude > 0.1f);
      }
   }

   //죽는다
   public void SetDie()
   {
      // Setting mIsDead makes _update skip all movement and attack logic from the next frame on.
      mAnimator.SetBool("isDead3", true);
      mIsDead = true;
   }

   // Update is called once per frame
   void Update () {
      update();
   }

   void update()
   {
      // A new coroutine starts every frame. _update yields only at its end, so all of its work
      // runs at once inside this call.
      StartCoroutine(_update());
   }
   

   /// <summary>
   /// Steps the waypoint index one place forward or back at random and bounces off the ends by
   /// stepping two instead. With 4 waypoints at index 3, moving forward gives 4, which becomes 2;
   /// at index 0, moving back gives -1, which becomes 1.
   /// </summary>
   Transform RandSearchPath()
   {
      Transform t_toPath = null;
      int iPathCount = lst_Path01.Count;
      
      if(Random.Range(0, 2) == 0)
      {
         ++iPathIndex[1];
         if(iPathIndex[1] >= iPathCount)
         {
            iPathIndex[1] -= 2;
         }
      }
      else
      {
         --iPathIndex[1];
         if(iPathIndex[1] < 0)
         {
            iPathIndex[1] += 2;
         }
      }
      t_toPath = lst_Path01[iPathIndex[1]];

      return t_toPath;
   }

   IEnumerator _update ()
   {
      if(mIsDead == false)
      {
         // Squared distances are compared against squared thresholds, which avoids square roots.
         float fPlayerDistance = (_transform.localPosition - t_Player.localPosition).sqrMagnitude; //자기자신의 거리,플레이어 거리계산
         float fPathDistance = (_transform.localPosition - t_CurrentPath.localPosition).sqrMagnitude; //잠시 가 있을 경로 
         

         //타겟까지의 거리
         float fFightDistance = EnemyDistanceRun * EnemyDistanceRun;
         // With the default of 3 this is 9, so the creature chases only when the player is within
         // 3 units.
         float fPlayerMutualDistance = EnemyPlayerRangeDisance * EnemyPlayerRangeDisance;
         float fAttackDistance = EnemyAttackDistance * EnemyAttackDistance;

         float fPathMutualDistance = EnemyPathDistance * EnemyPathDistance;

        if(iAnimalIndex == 101)   
         {   
            fCurrentTime += Time.deltaTime; 
            UnityEngine.Vector3 vDis = Vector3.zero;
            UnityEngine.Vector3 vDestination = Vector3.zero;
            // Patrols when the player is out of range or the post-attack wait is running.
            if(fPlayerDistance > fPlayerMutualDistance || bWaitAttackState == false)
            {
               if(mAgent.enabled == false)
               {
                  mAgent.enabled = true;
               }
               bAttackState = false;
               // pos - (pos - path) gives vDestination equal to the waypoint's local position.
               vDis = _transform.localPosition - t_CurrentPath.localPosition; //타겟과의 거리
               vDestination = _transform.localPosition - vDis;

               Debug.Log("111111");
               // With the default EnemyPathDistance of 1.5, arrival means a squared distance of
               // 2.25 or less; the next waypoint is then chosen.
               if(fPathDistance > fPathMutualDistance)
               {
                  Debug.Log("2222222");
               }
               else
               {
                  Debug.Log("333333");
                  t_CurrentPath = RandSearchPath();
               }
               mAgent.SetDestination(vDestination);
               
            }
            else
            {
               // The agent is switched off so it does not fight the manual position changes below.
               if(mAgent.enabled == true)
               {
                  mAgent.enabled = false;
               }
               // v_Dir points from the player to the creature. Subtracting it moves the creature
               // toward the player at 5 units per second, and -v_Dir turns it to face the player.
               Vector3 v_Dir = (_transform.localPosition - t_Player.localPosition).normalized;
               _transform.localPosition -= v_Dir * Time.deltaTime * 5f;
               _transform.rotation = Quaternion.LookRotation(-v_Dir);
               // An attack is possible only within EnemyAttackDistance; the default 1.1 gives 1.21
               // squared.
               if(fPlayerDistance > fAttackDistance)
               {
                  bAttackState = false;
               }
               else
               {
                  bAttackState = true;
               }
            }


            if(bAttackState)
            {
               if(MyCharacter.m_bCharacterDeadState == false)
               {
                  Attack();
               }
            }
         }
      }
      

      yield return null;
   }

   void Attack()
   {
      // Example: with fLastTime at 5, the check passes once fCurrentTime reaches 6.4. In practice
      // the 5-second wait started below keeps attacks further apart.
      if(fCurrentTime - fLastTime >= fAttackSpeed) //현재시간 - 공격한 시간보다 크거나 같을때 
      {
       
         //기본공격
         mAnimator.Play("Attack");
         // Passes -3 to the player's SetHP 0.3 seconds after the attack animation starts.
         StartCoroutine(_playerAttack(-3, 0.3f));
         StartCoroutine(_AttackWait());
         fLastTime = fCurrentTime; //이전 공격시간 = 현재시간
   
      }
   }

   IEnumerator _playerAttack(int _damage, float _delay)
   {
      yield return new WaitForSeconds(_delay);
      MyCharacter._myCharacter._playerStatus.SetHP(_damage, string.Empty, 1);
   }

   /// <summary>
   /// Clears the chase flag for 5 seconds so the creature goes back to patrolling.
   /// </summary>
   IEnumerator _AttackWait()
   {
      bWaitAttackState = false;
      yield return new WaitForSeconds(5f);
      bWaitAttackState = true;
   }
}
