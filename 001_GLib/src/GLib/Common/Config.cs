/*
 * Holds, as compile-time string constants, the layer names used to filter rays; being const, their
 * values are copied into the code that uses them.
 */
namespace GLib.Common
{
	public class Config
	{
        //向量射线过滤     跟碰撞层一致

        public const string LayerMonsterFriend = "Monster"; // 怪物跟友军
        public const string LayerHero = "Hero";
        public const string LayerCamera = "Camera";
        public const string LayerDefault = "Default";
        public const string LayerEntity = "Entity";
        public const string LayerGround = "ColliderGround";
        public const string LayerColliderBlock = "ColliderBlock";
        public const string LayerObstacle = "Obstacle";
        public const string LayerAirWall = "AirWall";

	}
}
