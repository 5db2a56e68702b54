/*
 * Defines the XML-serializable save records for map buildings. An abstract base holds the building
 * ID, grid position, combination counts and days built, and one subclass per building kind adds
 * its own state. Each subclass has a parameterless constructor for deserialization and a full
 * constructor that passes position and ID to the base, which also builds the table-data record.
 * Virtual hooks for first entry, next-day entry and short offline time let subclasses adjust
 * state. Among the classes here, only the skill building overrides the next-day hook, resetting
 * its daily use count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace GAME
{
    /// <summary>
    /// XmlSerializer can only write or read a base-typed reference whose concrete type is named in
    /// these XmlInclude entries, so a new building subclass must be added here.
    /// </summary>
    [Serializable]
    // base class
    [XmlInclude(typeof(ObjBuilding_Obs)),
     XmlInclude(typeof(ObjBuilding_Factory)),
     XmlInclude(typeof(ObjBuilding_House)),
     XmlInclude(typeof(ObjBuilding_Skill)),
     XmlInclude(typeof(ObjBuilding_Space)),
     XmlInclude(typeof(ObjBuilding_Wasteland))]
    public abstract class ObjBuildingBase : ISaveData
    {
        /// <summary>
        /// 建筑的表格数据, 需先于子类构造函数实例化（放在基类的变量都会先于子类构造方法实例化）
        /// </summary>
        public ObjBuildingBaseExcelData m_excelData = new ObjBuildingBaseExcelData();  // 不能在构造函数初始化，会被反序列化覆盖为默认值
        /// <summary>
        /// 建筑类型，由于xml序列化不能virtual配approperty
        /// </summary>
        [XmlIgnore]
        public abstract EBuildingType BuildingType { get; }
                      
        /// <summary>
        /// 建筑ID
        /// </summary>
        public int m_buildingId;
        /// <summary>
        /// 坐标
        /// </summary>
        public ObjBuildingPosition m_pos;        
        /// <summary>
        /// 组合数量
        /// </summary>
        public int m_combinationCount;
        /// <summary>
        /// 上次组合数量
        /// </summary>
        public int m_lastCombinationCount;
        /// <summary>
        /// 当前建筑物已经建造了几天
        /// </summary>
        public int m_builtDays;

        /// <summary>
        /// Used by deserialization: m_pos stays null and m_excelData keeps its empty
        /// field-initialized record until the XML values are filled in.
        /// </summary>
        public ObjBuildingBase() { }

        public ObjBuildingBase(ObjBuildingPosition pos, int buildingId)
        {
            m_buildingId = buildingId;
            m_pos = pos;
            // Replaces the empty record from the field initializer with one carrying this ID and
            // the level looked up for it.
            m_excelData = new ObjBuildingBaseExcelData(buildingId);
        }

        #region 离线计算
        /// <summary>
        /// 首次进入游戏生成的
        /// </summary>
        public virtual void OnFirstEnterGame()
        {
        }
        /// <summary>
        /// 经历了一天，第二天进入游戏
        /// </summary>        
        public virtual void OnMorrowEnterGame()
        {
        }

        /// <summary>
        /// 离线时长不足一天
        /// </summary>
        public virtual void OnEnterGame(int offlineSeconds)
        {
        }
        #endregion
    }

    [Serializable]
    public class ObjBuildingBaseExcelData
    {
        public int m_buildingId; // 有的时候因为xml序列化的缘故导致buildingId是默认为0的，子类不再自动生成
        public int m_buildingLevel;
        public ObjBuildingBaseExcelData(){}

        public ObjBuildingBaseExcelData(int buildingId)
        {
            this.m_buildingId = buildingId;
            // The level is looked up once here, so later changes to m_buildingId do not update
            // m_buildingLevel.
            this.m_buildingLevel = TT2Helper.GetBuildingLevel(this.m_buildingId);
        }
    }


    [Serializable]
    public class ObjBuilding_House : ObjBuildingBase
    {
        public override EBuildingType BuildingType { get { return EBuildingType.House; } }
        public int PeopleCount
        {
            // A house's population equals its combination count.
            get { return m_combinationCount; }
        }
        public ObjBuilding_House() { }

        public ObjBuilding_House(int prefabId, ObjBuildingPosition pos) : base(pos, prefabId) { }

        public override void OnFirstEnterGame()
        {

        }
    }


    /// <summary>
    /// 生产建筑
    /// </summary>
    [Serializable]
    public class ObjBuilding_Factory : ObjBuildingBase
    {
        /// <summary>
        /// 资源进度
        /// </summary>
        public float m_resProgress;
        /// <summary>
        /// 建筑物已经生产的数量
        /// </summary>
        public double m_productionCount;
        public override EBuildingType BuildingType { get { return EBuildingType.Factory; } }
        public int PostCount   //岗位数
        {
            // Job posts are 1.5 times the combination count, truncated toward zero: 3 gives 4
            // (from 4.5), 2 gives 3, 1 gives 1.
            get { return (int)(m_combinationCount * 1.5f); }
        }

        public ObjBuilding_Factory() { }

        public ObjBuilding_Factory(ObjBuildingPosition pos, int buildingId, float resProgress, double productionCount) : base(pos, buildingId)
        {
            m_resProgress = resProgress;
            m_productionCount = productionCount;
        }
    }

    /// <summary>
    /// 空地
    /// </summary>
    [Serializable]
    public class ObjBuilding_Space : ObjBuildingBase
    {
        public override EBuildingType BuildingType { get { return EBuildingType.Space; } }
        public ObjBuilding_Space() { }

        /// <summary>
        /// Empty space always uses building ID 0, so its table record is built for ID 0.
        /// </summary>
        public ObjBuilding_Space(ObjBuildingPosition pos) : base(pos, 0) { }      
    }

    /// <summary>
    /// 荒地
    /// </summary>
    [Serializable]
    public class ObjBuilding_Wasteland : ObjBuildingBase
    {
        /// <summary>
        /// A wasteland created through the parameterless constructor starts locked.
        /// </summary>
        public bool m_isLock = true;
        /// <summary>
        ///  开荒开始时间,也是开荒动画开始的时间
        /// </summary>
        public int m_digStartTimeStamp;
        /// <summary>
        /// 开荒结束时间
        /// </summary>
        public int m_digFinishTimeStamp;
        public override EBuildingType BuildingType { get { return EBuildingType.Wasteland; } }

        public ObjBuilding_Wasteland() { }

        public ObjBuilding_Wasteland(ObjBuildingPosition pos, int buildingId, bool isLock, int digStartTimeStamp, int digFinishTimeStamp) : base(pos, buildingId)
        {
            this.m_isLock = isLock;
            this.m_digStartTimeStamp = digStartTimeStamp;
            this.m_digFinishTimeStamp = digFinishTimeStamp; 
        }
    }

    /// <summary>
    /// 障碍物
    /// </summary>
    [Serializable]
    public class ObjBuilding_Obs : ObjBuildingBase
    {
        public override EBuildingType BuildingType { get { return EBuildingType.Obstacle; } }
        public ObjBuilding_Obs() { }

        public ObjBuilding_Obs(ObjBuildingPosition pos, int buildingId) : base(pos, buildingId) { }
    }

    [Serializable]
    public class ObjBuildingPosition
    {
        /// <summary>
        /// Grid coordinates on the x and z axes.
        /// </summary>
        public int m_x, m_z;

        public ObjBuildingPosition()
        {

        }

        public ObjBuildingPosition(int x, int z)
        {
            this.m_x = x;
            this.m_z = z;
        }

        /// <summary>
        /// Copies x and z from a CellPosition.
        /// </summary>
        public ObjBuildingPosition(CellPosition pos) : this(pos.x, pos.z)
        {

        }
    }

    /// <summary>
    /// 技能建筑
    /// </summary>
    [Serializable]
    public class ObjBuilding_Skill : ObjBuildingBase
    {
        /// <summary>
        /// 记录技能建筑的所有商务小人的系列
        /// </summary>
        public List<int> m_businessmanSeriesId = new List<int>();

        //加一个属性:用于收取建筑资源的时候以及UI显示小人的状态
        public ESkillBuildingState m_state;

        public float m_repairLeftSeconds;
        public float m_openLeftSeconds;
        public int m_coolingStartTimeStamp;
        public int m_coolingEndTimeStamp;
        //当天技能使用次数
        public int m_todayUseTimes;

        //是否解锁的判断,{解锁，未使用，使用中，冷却中}-->解锁 {锁定，修理中}-->锁定
        [XmlIgnore]
        public bool IsUnlock
        {
            get
            {
                // Normal, SkillCooling and SkillOpening count as unlocked, and every other state
                // counts as locked. The property is XmlIgnore because it is derived from m_state,
                // which is saved.
                return m_state == ESkillBuildingState.Normal 
                    || m_state == ESkillBuildingState.SkillCooling
                    || m_state == ESkillBuildingState.SkillOpening;
            }
        }

        public override EBuildingType BuildingType { get { return EBuildingType.Skill; } }

        public ObjBuilding_Skill() { }

        /// <summary>
        /// Timers and cooling timestamps default to 0 when omitted.
        /// </summary>
        public ObjBuilding_Skill(ObjBuildingPosition pos, int buildingId, float repairTime = 0, float openingLeftSeconds = 0, int coolingStartTimeStamp = 0, int coolingEndTimeStamp = 0) 
            : base(pos, buildingId)
        {
            this.m_repairLeftSeconds = repairTime;
            this.m_openLeftSeconds = openingLeftSeconds;
            this.m_coolingStartTimeStamp = coolingStartTimeStamp;
            this.m_coolingEndTimeStamp = coolingEndTimeStamp;
        }

        public override void OnMorrowEnterGame()
        {
            // Each new day clears the daily skill use count.
            m_todayUseTimes = 0;
        }
    }  
}
