/*
 * Keeps a run's progress in static fields as two mirrored sets: live counters (coins, air time,
 * forward and negative rotation counts, flame push fuel and use) and a "checkPoint" snapshot of
 * each. countMessage copies live values into the snapshot, and checkPointRefresh calls it when a
 * checkpoint is reached. init copies the snapshot back into the live values and sets a new
 * startTime, so a retry resumes with the totals held at the last checkpoint. reset clears both
 * sets and the checkpoint for a full restart.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamingStorageData  {

		public static bool isStartPlay=true;

		/// <summary>
		/// -1 means no checkpoint has been reached yet; reset puts it back to -1.
		/// </summary>
		public static int checkPointMaxIndex=-1;

		public static Vector3 checkPointStartPosition;

		public static float checkPointReachTime=0;

		public static int retryCount=0;

		public static float startTime=0;

		public static bool isFlamePushing;

		public static List<bool> checkPointPickUpCoin=new List<bool>();

		public static List<bool> pickUpCoin=new List<bool>();

		public static int checkPointGetCoinCount=0;
		public static int getCoinCount=0;

		public static List<float> checkPointReachInAirTimeOnce=new List<float>();
		public static List<float> inAirTimeOnce=new List<float>();

		public static List<int> checkPointForwardRotationCountOnce=new List<int>();

		public static List<int> forwardRotationCountOnce=new List<int>();

		public static List<int> checkPointNegativeRotationCountOnce=new List<int>();

		public static List<int> negativeRotationCountOnce=new List<int>();

		public static float checkPointReachInAirTime=0;
		public static float inAirTime=0;

		public static int checkPointForwardRotationCount=0;
		public static int forwardRotationCount=0;

		public static int checkPointNegativeRotationCount=0;
		public static int negativeRotationCount=0;

		public static float checkPointFlamePushTime=0;
		public static float flamePushTime=0;

		public static float checkPointUseFlamePushTime=0;
		public static float useFlamePushTime=0;

		/// <summary>
		/// Counters rise after a checkpoint and are rolled back here. Example: 3 coins at the
		/// checkpoint and 5 at the crash means getCoinCount returns to 3. Lists are refilled
		/// element by element, so later changes to a live list leave the snapshot list untouched.
		/// </summary>
		public static void init(float time){
				startTime=time;

				getCoinCount=checkPointGetCoinCount;

				inAirTime=checkPointReachInAirTime;
				forwardRotationCount=checkPointForwardRotationCount;
				negativeRotationCount=checkPointNegativeRotationCount;

				flamePushTime=checkPointFlamePushTime;
				useFlamePushTime=checkPointUseFlamePushTime;

				copyList(inAirTimeOnce,checkPointReachInAirTimeOnce);

				copyList(pickUpCoin,checkPointPickUpCoin);

				copyList(forwardRotationCountOnce,checkPointForwardRotationCountOnce);

				copyList(negativeRotationCountOnce,checkPointNegativeRotationCountOnce);
		}

		/// <summary>
		/// The position is stored before the snapshot is taken; Motor_Biker.create later places the
		/// motor at this position.
		/// </summary>
		public static void checkPointRefresh(int index,Vector3 vec){
				checkPointMaxIndex=index;

				checkPointStartPosition=vec;

				countMessage();
		}


		// 状态更新
		public static void countMessage(){
				// Elapsed run time, not an absolute time. Example: startTime 10 and Time.time 42.5
				// give 32.5.
				checkPointReachTime=Time.time-startTime;
				checkPointGetCoinCount=getCoinCount;
				checkPointReachInAirTime=inAirTime;
				checkPointForwardRotationCount=forwardRotationCount;
				checkPointNegativeRotationCount=negativeRotationCount;
				checkPointFlamePushTime=flamePushTime;
				checkPointUseFlamePushTime=useFlamePushTime;

				copyList(checkPointReachInAirTimeOnce,inAirTimeOnce);
				copyList(checkPointPickUpCoin,pickUpCoin);
				copyList(checkPointForwardRotationCountOnce,forwardRotationCountOnce);
				copyList(checkPointNegativeRotationCountOnce,negativeRotationCountOnce);
		}


		/// <summary>
		/// Fuel only builds up while flame push is not active, and it is capped. Example: with a
		/// cap of 5, 4.8 plus 0.5 gives 5.3, which clamps to 5.
		/// </summary>
		public static void addFlamePush(float time){
				if(!isFlamePushing){
						flamePushTime+=time;
						if(flamePushTime>AdjustData.maxFlameTime){
								flamePushTime=AdjustData.maxFlameTime;
						}
				}
		}

		/// <summary>
		/// The full amount is always added to useFlamePushTime, even when fuel runs out. Example:
		/// 0.2 fuel left and 0.5 used gives fuel 0 and use plus 0.5.
		/// </summary>
		public static void reduceFlamePush(float time){
				flamePushTime-=time;
				useFlamePushTime+=time;
				if(flamePushTime<0){
						flamePushTime=0;
				}
		}


		//  list copy
		public static void copyList(List<bool> a,List<bool> b){
				a.Clear();
				for(int i=0;i<b.Count;i++){
						a.Add(b[i]);
				}
		}

		public static void copyList(List<int> a,List<int> b){
				a.Clear();
				for(int i=0;i<b.Count;i++){
						a.Add(b[i]);
				}
		}

		public static void copyList(List<float> a,List<float> b){
				a.Clear();
				for(int i=0;i<b.Count;i++){
						a.Add(b[i]);
				}
		}


		/// <summary>
		/// Unlike init, this also zeroes the checkpoint snapshot, retryCount and the start
		/// position, so the next run starts at Vector3.zero with no carried totals.
		/// </summary>
		public static void reset(){
				isStartPlay=true;
		// gaming data
				retryCount=0;
				checkPointMaxIndex=-1;
				checkPointStartPosition=Vector3.zero;
				checkPointReachTime=0;
				startTime=0;
				isFlamePushing=false;


		// coin  and calculate
		// coin 
				checkPointPickUpCoin.Clear();
				pickUpCoin.Clear();
		// calculate
				checkPointForwardRotationCountOnce.Clear();
				forwardRotationCountOnce.Clear();
				checkPointNegativeRotationCountOnce.Clear();
				negativeRotationCountOnce.Clear();
				checkPointReachInAirTimeOnce.Clear();
				inAirTimeOnce.Clear();
				checkPointReachInAirTime=inAirTime=0;
				checkPointForwardRotationCount=forwardRotationCount=0;
				checkPointNegativeRotationCount=negativeRotationCount=0;

				checkPointGetCoinCount=getCoinCount=0;
				checkPointFlamePushTime=flamePushTime=0;
				checkPointUseFlamePushTime=useFlamePushTime=0;
		}
}
