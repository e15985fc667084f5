/*
 * Loads each motor's description, buy price, per-slot level caps and cost lists from text
 * resources. It also turns the current motor's levels into bar percents and upgrade costs.
 * motorLevel mirrors the GameData levels: reset copies them, while changeMotor first loads a
 * motor's saved levels into GameData. Every query adds the caller's pending extra levels to
 * motorLevel and indexes data by motorNowIndex.
 */
using UnityEngine;

public class GarageMotorLevelUp : MonoBehaviour {
	
	public int motorNowIndex;
	/// <summary>
	/// Per motor, a list of start/end bar fractions, two per stat slot.
	/// </summary>
	public static string[] motorPropertyPercent=new string[AdjustData.MOTOR_ALL_NUMBER];
	
	public string[] motorDestribeStr=new string[AdjustData.MOTOR_ALL_NUMBER];
	private int[,] motorLevelUpNumber=new int[AdjustData.MOTOR_ALL_NUMBER,5];
	private string[,] motorLevelUpCost=new string[AdjustData.MOTOR_ALL_NUMBER,5];
	public int[] motorBuyCost=new int[AdjustData.MOTOR_ALL_NUMBER];
	
	
	private int[] motorLevel=new int[5];
	void Awake(){
		init();
		motorPropertyPercent[0]="0.20|0.50|0.20|0.50|0.20|0.50|0.20|0.50|0.20|0.20";
		motorPropertyPercent[1]="0.30|0.66|0.46|1.00|0.40|1.00|0.20|0.50|0.40|0.40";
		motorPropertyPercent[2]="0.40|0.80|0.44|0.84|0.30|0.72|0.40|0.75|0.60|0.60";
		motorPropertyPercent[3]="0.50|0.90|0.30|0.75|0.25|0.65|0.58|1.00|0.80|0.80";
		motorPropertyPercent[4]="0.52|1.00|0.45|0.93|0.40|0.88|0.45|0.93|1.00|1.00";
	}
	public void init(){
		
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++){
			TextAsset text=Resources.Load("Motor/Data/"+i+"Cost") as TextAsset;
			string str=text.text;
			
			string[] paragraphs=str.Split(GlobalDefine.Seperator_Para_Array);
			
			// Paragraph 0 without its first character is the description. Paragraph 1 without its
			// last character is the buy price. Paragraphs 2–5 hold a cap and a cost list.
			motorDestribeStr[i]=paragraphs[0].Substring(1,paragraphs[0].Length-1);
			motorBuyCost[i]=(int)Func.parseStr(paragraphs[1].Substring(0,paragraphs[1].Length-1));
			
			for(int j=0;j<4;j++){
				string[] subContents=paragraphs[2+j].Split(GlobalDefine.Seperator_Part_Array);
				motorLevelUpNumber[i,j]=(int)Func.parseStr(subContents[0]);
				motorLevelUpCost[i,j]=subContents[1];
			}
		}
		
		
	}
	public void reset(){
		motorNowIndex=GameData.motorIndex;
		motorLevel[0]=GameData.motorSpeedLevel;
		motorLevel[1]=GameData.motorAccLevel;
		motorLevel[2]=GameData.motorFixbleLevel;
		
		motorLevel[3]=GameData.stablityLevel;
		motorLevel[4]=GameData.retryCountLevel;

	}
	public void changeMotor(int index){
		GameData.motorSpeedLevel=FileData.motorProperty[index,0];
		GameData.motorAccLevel=FileData.motorProperty[index,1];
		GameData.motorFixbleLevel=FileData.motorProperty[index,2];
		
		GameData.stablityLevel=FileData.motorProperty[index,3];
		GameData.retryCountLevel=FileData.motorProperty[index,4];
		
		motorLevel[0]=GameData.motorSpeedLevel;
		motorLevel[1]=GameData.motorAccLevel;
		motorLevel[2]=GameData.motorFixbleLevel;
		
		motorLevel[3]=GameData.stablityLevel;
		motorLevel[4]=GameData.retryCountLevel;
		
	}
	public float getThisLevelAllPercent(int level){//return the max percent in the garage bar
		
		string[] percents=motorPropertyPercent[motorNowIndex].Split(GlobalDefine.Seperator_Para_Array);
		return Func.parseStr(percents[level*2+1]);
		
	}
	/// <summary>
	/// Maps the level within the slot's range from start to end. With start 0.3, end 0.66, cap 4
	/// and level plus extra 2, the result is 0.3 + 0.5 × 0.36 = 0.48. Going over the cap returns
	/// end.
	/// </summary>
	public float getThisLevelPercent(int level,int extraAdd){//return the now percent in the garage bar
		
		string[] percents=motorPropertyPercent[motorNowIndex].Split(GlobalDefine.Seperator_Para_Array);
		float start=Func.parseStr(percents[level*2]);
		float end=Func.parseStr(percents[level*2+1]);
		
		if(motorLevel[level]+extraAdd>motorLevelUpNumber[motorNowIndex,level]){
			return end;
		}
		return   ((float)(motorLevel[level]+extraAdd)/motorLevelUpNumber[motorNowIndex,level])*(end-start)+start;
	}
	public bool isThisLevelCanLevelUp(int level,int extraAdd){
		if(motorLevel[level]+extraAdd<motorLevelUpNumber[motorNowIndex,level]){
			return true;
		}
		return false;
	}
	/// <summary>
	/// The cost list is indexed by the level being bought, stored level plus pending extra.
	/// </summary>
	public int levelUpThisLevelCost(int level,int extraAdd){
		string[] costs=motorLevelUpCost[motorNowIndex,level].Split(GlobalDefine.Seperator_Data_Array);
		return (int)Func.parseStr(costs[motorLevel[level]+extraAdd]);
	}
	public bool isThisMotorAllLevel(){
		for(int i=0;i<AdjustData.MOTOR_ALL_NUMBER;i++){
			if(motorLevel[i]!=motorLevelUpNumber[motorNowIndex,i]){
				return false;
			}
		}
		return true;
	}
}
