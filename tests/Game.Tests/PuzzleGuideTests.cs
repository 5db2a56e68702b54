using csproto;
using Xunit;

namespace Game.Tests
{
    public class PuzzleGuideTests
    {
        [Fact]
        public void AGuideTheServerTriggersIsReportedFinishedOnceAllItsStepsAreDone()
        {
            using (var game = new PuzzleGame())
            {
                // the server's push, as the connection raises it
                var push = new CSMsgResponse { Body = new CSMsgResBody { TriggerGuide = new CSNotifyTriggerGuide { guideID = 9100001 } } };
                GameSystem.EventMgr.TriggerEvent(new NetEvent(CSProtoExtension.GetProtocolID(typeof(CSNotifyTriggerGuide)), push));

                // the guide screen reports each step done
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventType.TeacherAddNext, 9100001));
                GameSystem.EventMgr.TriggerEvent(new GameEvent(SysEventType.TeacherAddNext, 9100002));

                Assert.True(game.Until(() => game.Received<CSReqFinishGuide>().Count > 0));
                Assert.Equal(9100001u, Assert.Single(game.Received<CSReqFinishGuide>()).guideID);
            }
        }
    }
}
