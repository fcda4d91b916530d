/*
 * Product module ids numbered explicitly from 0 to 29 without gaps, with None as the zero default.
 */
namespace GLib.Common
{
    public enum ProductModel
    {
        None = 0,
        HomePageModule = 1,
        CourseModule = 2,
        LinkModule = 3,
        MineModule = 4,
        LoginModule = 5,
        MainAnimaionVideoModule = 6,
        CutSceneModule = 7,
        AnimaionVideoModule = 8,
        RobotModule = 9,
        SceneModule = 10,
        MiniGamesModule = 11,
        ChallengeModule = 12,
        AnswerModule = 13,
        HomeWrokModule = 14,
        LearnReportModule = 15,
        FeedBackModule = 16,
        GoldModule = 17,
        ClickModule = 18,
        EnterSceneModule = 19,
        /// <summary>
        /// From AGame at 20 through XXX at 29, the names drop the Module suffix that members 1 to
        /// 19 all share.
        /// </summary>
        AGame = 20,
        Flowchart = 21,
        HeroWar = 22,
        Interactive = 23,
        Jlsg = 24,
        MindAchieve = 25,
        Plot = 26,
        Tjjh = 27,
        Tjqj = 28,
        XXX = 29,
    }

}
