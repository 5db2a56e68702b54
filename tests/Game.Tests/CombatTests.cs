using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CombatTests
    {
        /// <summary>A scene with GameControl ticking the combat managers, and no character left from another test.</summary>
        static void NewScene()
        {
            EngineLoop.Reset();
            GameCharacterManager characters = Singleton<GameCharacterManager>.Instance;
            foreach (Character c in characters.GetAllCharacter()) characters.RemoveCharacter(c);
            new GameObject("GameControl").AddComponent<GameControl>();
        }

        /// <summary>A warrior of the side tag, made the way the demo scenes make one. Its model stands in for the pig
        /// prefab (art, not shipped): an object with half-second clips of the names it plays, put in the pool the models are
        /// taken from.</summary>
        static Character Warrior(string tag, float x)
        {
            var model = new GameObject("p_pig_1_first");
            var anim = model.AddComponent<Animation>();
            CharacterAnimationParams clips = CharacterAnimationParams.ExamplePig();
            foreach (string clip in new[] { clips.m_idle, clips.m_run, clips.m_attack, clips.m_skill, clips.m_beDamage, clips.m_death })
            {
                bool loop = clip == clips.m_idle || clip == clips.m_run;
                anim.AddClip(new AnimationClip { name = clip, length = 0.5f, wrapMode = loop ? WrapMode.Loop : WrapMode.ClampForever }, clip);
            }
            anim.clip = anim.GetClip(clips.m_idle);
            Singleton<ObjectPool>.Instance.Add(model);
            return Singleton<GameCharacterManager>.Instance.CreateCharacterWarrior(tag, new Vector3(x, 0, 0),
                FSMFactory.CreateDefaultData(), clips, model.name);
        }

        /// <summary>An archer made as the demo scenes make one. Its bird model stands in for the prefab: an object with its
        /// mouth bone, whose default clip is the idle one of its folder (the clips, art, are not shipped), in the pool; so
        /// are the shot's and the hit's effects.</summary>
        static Character Archer(string tag, float x)
        {
            var model = new GameObject("p_bird_3_first");
            model.AddComponent<Animation>().clip = ResLoader.Load<AnimationClip>("Skills/Model/meshes/pets/birds/p_ba_001/Root_NormalRest");
            new GameObject("Node_Mouth").transform.SetParent(model.transform, false);
            Singleton<ObjectPool>.Instance.Add(model);
            foreach (string effect in new[] { "ability_poison_01", "ability_CleanOut" })
                Singleton<ObjectPool>.Instance.Add(new GameObject(effect));
            return Singleton<GameCharacterManager>.Instance.CreateCharacterArcher(tag, new Vector3(x, 0, 0),
                FSMFactory.CreateDefaultData(), CharacterAnimationParams.ExampleBird(), model.name);
        }

        static List<FSMStateId> States(Character character)
        {
            var states = new List<FSMStateId>();
            character.StateManager.m_changeState += state => states.Add(state.m_stateId);
            return states;
        }

        [Fact]
        public void TwoWarriorsFightUntilOneDies_TheSkillHitsAndItsBuffEndsOnTime()
        {
            NewScene();
            Character p1 = Warrior("Player01", 0f);
            Character p2 = Warrior("Player02", 100f);
            p1.AddSkill(SkillFactory.LoadAllSkill());
            List<FSMStateId> p2States = States(p2);
            var p2Hp = new List<float>();
            p2.DataManager.HpCurCallback += hp => p2Hp.Add(hp);

            // After three blows p1 casts skill 1001: 40 damage to p2 (buff 2001) and +10 attack to itself for 5 s (2002).
            Assert.True(EngineLoop.RunUntil(() => p1.BuffManager.GetBuff("2002") != null, 1000));
            float buffStart = Time.time;
            Assert.Equal(25f, p1.AttackTotal);
            Assert.Contains(40f, p2Hp.Zip(p2Hp.Skip(1), (before, after) => before - after));
            Assert.True(EngineLoop.RunUntil(() => p1.BuffManager.GetBuff("2002") == null, 200));
            Assert.InRange(Time.time - buffStart, 5f, 5.1f);
            Assert.Equal(15f, p1.AttackTotal);

            Assert.True(EngineLoop.RunUntil(() => !Singleton<GameCharacterManager>.Instance.IsCharacterExist(p2), 3000));
            Assert.True(p2.IsDeath);
            Assert.Equal(0f, p2.HpCur);
            Assert.Equal(new[] { FSMStateId.Pursue, FSMStateId.Attack }, p2States.Take(2));
            Assert.Equal(new[] { FSMStateId.Death, FSMStateId.CharacterOver }, p2States.Skip(p2States.Count - 2));
            Assert.False(p1.IsDeath);

            // 2001 reaches a target listed after an unknown one; a long frame deals it once, as its timer stops at its end.
            Character p3 = Warrior("Player02", 100f);
            BuffFactory.CreateBuff("2001", p1.CharacterGameId, 987654, p3.CharacterGameId);
            Singleton<GameBuffManager>.Instance.Update(0.5f);
            Assert.Equal(p3.HpMax - 40f, p3.HpCur);
            // a total shorter than the interval still runs one interval to the end
            bool ended = false;
            new SkillTimer().CountDown(0.05f, 0.5f, 0f, false, OnEnd: () => ended = true);
            Singleton<GameBuffManager>.Instance.Update(0.6f);
            Assert.True(ended);

            // two attack buffs at once (the second under an id of its own) add up; a blow's multiplier scales its damage.
            BuffFactory.CreateBuff("2002", p3.CharacterGameId, p3.CharacterGameId);
            Buff more = new BuffNone(DataLoaderCommon.Load<BuffData>("Skills/BuffData/", "2002"));
            more.m_buffData.m_buffId = "2003";
            more.SetCreater(p3.CharacterGameId);
            more.SetTarget(p3.CharacterGameId, new[] { p3.CharacterGameId });
            more.EffectTf = p3.TransformManager.Transform;
            p3.BuffManager.AddBuff(more);
            Assert.Equal(35f, p3.AttackTotal);
            p3.DataManager.m_shieldMgr.ClearShield();
            float hp = p3.HpCur;
            p1.AtkMgr.AttackTarget(p3.CharacterGameId, 2f);
            Assert.Equal(hp - (2 * p1.DataManager.FinalyAttakcValue - p3.DataManager.DefenceTotal), p3.HpCur);
        }

        // the caster alone, everyone, its side with or without itself, and the enemies in the cone it faces.
        [Fact]
        public void TargetsArePickedByTheirSideTheCasterAndTheConeItFaces()
        {
            NewScene();
            Character me = Warrior("Player01", 0f);
            Character friend = Warrior("Player01", 10f);
            Character ahead = Warrior("Player02", 0f), behind = Warrior("Player02", 0f);
            ahead.m_characterMono.transform.position = me.TransformManager.TransformForward * 20f;
            ahead.m_characterMono.transform.rotation = Quaternion.LookRotation(-me.TransformManager.TransformForward);
            behind.m_characterMono.transform.position = me.TransformManager.TransformForward * -20f;
            int[] Targets(EnumSelectTargetCondition01 side, EnumSelectTargetCondition02 self, EnumSelectTargetCondition03 area, float angle)
            {
                var targetParams = new TargetParams(side, self, area, EnumSelectTargetCondition04.AllFit, EnumCharacterProfession.Default, EnumSelectTargetCondition06.Default);
                return TargetHelper.GetTarget(me.CharacterGameId, targetParams, 1000f, angle, 0);
            }
            const EnumSelectTargetCondition03 all = EnumSelectTargetCondition03.Normal;

            Assert.Equal(new[] { me.CharacterGameId }, Targets(EnumSelectTargetCondition01.SelectSelf, EnumSelectTargetCondition02.AttackAll, all, 360f));
            Assert.Equal(4, Targets(EnumSelectTargetCondition01.SelectAll, EnumSelectTargetCondition02.AttackAll, all, 360f).Length);
            Assert.Contains(me.CharacterGameId, Targets(EnumSelectTargetCondition01.FriendOnly, EnumSelectTargetCondition02.MustHaveSelf, all, 360f));
            Assert.Equal(new[] { friend.CharacterGameId }, Targets(EnumSelectTargetCondition01.FriendOnly, EnumSelectTargetCondition02.NoSelf, all, 360f));
            Assert.Equal(new[] { ahead.CharacterGameId }, Targets(EnumSelectTargetCondition01.EnemyOnly, EnumSelectTargetCondition02.AttackAll, EnumSelectTargetCondition03.AngleSort, 90f));
            Assert.Equal(2, Targets(EnumSelectTargetCondition01.EnemyOnly, EnumSelectTargetCondition02.AttackAll, EnumSelectTargetCondition03.AngleSort, 360f).Length);

            // the AI's search for the nearest living enemy passes over a dead one nearer
            ahead.m_characterMono.transform.position = me.TransformManager.TransformForward * 5f;
            ahead.DataManager.HpCur = 0;
            var nearestLiving = new TargetParams(EnumSelectTargetCondition01.TouchToATeam, EnumSelectTargetCondition02.ByAllCharacter, EnumSelectTargetCondition03.RecentDistance, EnumSelectTargetCondition04.RandomOne, EnumCharacterProfession.BattleGirl, EnumSelectTargetCondition06.OverlapDoNotCount);
            Assert.Equal(behind.CharacterGameId, TargetHelper.GetTargetMinDistance(me.CharacterGameId, nearestLiving));
        }

        [Fact]
        public void AnArchersShotLeavesOnItsAttackClipsEventAndHitsItsTarget()
        {
            NewScene();
            Character archer = Archer("Player01", 0f);
            Character target = Warrior("Player02", 15f);

            // GameControl's start puts an event at 0.3 s on the attack clip; the archer's attack shoots only when it comes
            Assert.True(EngineLoop.RunUntil(() => archer.AtkMgr.m_alreadyAttackTimes == 1, 300));
            Assert.True(target.DataManager.ShieldCur < 30f);

            // a shot at a target already gone lands where it is, once
            int hits = 0;
            new FarAttack(archer.CharacterGameId, archer.m_characterMono.m_boneInfo.m_mouthTf, 987654, (id, pos) => hits++);
            EngineLoop.Run(3);
            Assert.Equal(1, hits);
        }

        [Theory]
        [InlineData("Player02", 15f, FSMStateId.Attack)]
        [InlineData("Player02", 100f, FSMStateId.Pursue)]
        [InlineData("Player01", 15f, FSMStateId.Idle)]
        public void IdleAttacksAnEnemyInReach_PursuesOneBeyond_AndLeavesItsOwnSideAlone(string otherTag, float distance, FSMStateId next)
        {
            NewScene();
            Character me = Warrior("Player01", 0f);
            Warrior(otherTag, distance);
            List<FSMStateId> states = States(me);

            EngineLoop.Step();

            Assert.Equal(next, states.Count > 0 ? states[0] : FSMStateId.Idle);
        }
    }
}
