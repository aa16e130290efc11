/*
 * Creates zombies and wires each one's behavior. AppearZombieBySpot and AppearZombieByPosition
 * build a zombie through ZombieFactory, add it to ZombieSystemManager's zombieList, and call
 * ZombieAttack to install the attack-animation callback for its type. A switch on the type then
 * attaches movement components (A* path-finding, flying, remote, shielded, robot, matador) and
 * special components, and places the zombie on the map grid. The Add...To methods mostly connect
 * callbacks between components, so obstacle search or other components can change the A* end node,
 * and reaching the last node starts looping attacks. A lazily created singleton serves all
 * callers; OnDestroy drops it so the next Instance access builds a fresh one.
 */
using UnityEngine;
using GALTAVEXDatas;
/// <summary>
/// 死尸出现管理
/// 函数内容：死尸元素赋值
///          死尸动作创建
///          死尸出现组合
/// </summary>
public class ZombieAppear
{
    /// <summary>
    /// Single shared instance, created on first Instance access and cleared by OnDestroy.
    /// </summary>
    private static ZombieAppear _instance;

    /// <summary>
    /// 狗跳出
    /// </summary>
    private bool _dogAppear;
	/// <summary>
	/// 蝙蝠跳出
	/// </summary>
	private bool _batAppear;

    /// <summary>
    /// Private, so instances come only from Instance.
    /// </summary>
    private ZombieAppear() { }

    /// <summary>
    /// 得到实例
    /// </summary>
    public static ZombieAppear Instance
    {
        get
        {
            // Lazily creates the instance; after OnDestroy, a later access creates a new one with
            // default field values.
            if (_instance == null) { _instance = new ZombieAppear(); }
            return _instance;
        }
    }

    /// <summary>
    /// 卸载
    /// </summary>
    public void OnDestroy()
    {
        // Only the static reference is cleared; callbacks already attached to zombies keep the old
        // instance alive through their closures, since they call its methods.
        _instance = null;
    }

  

    /// <summary>
    /// 死尸在某点出现死尸位置调整
    /// </summary>
    public void SetPosition(Zombie zombie, ZombieSpotInfo spot)
    {
        // The grid start is moved one cell against the heading before conversion: DOWN lowers the
        // row, RIGHT lowers the column, LEFT raises it, and any other direction keeps the spot's
        // cell. Example: row 5, column 3, heading RIGHT gives row 5, column 2.
        int start_row = spot.rowNum;
        int start_column = spot.colNum;
        switch (spot.zombieDirection)
        {
            case AStarComponent.DIRECTION_DOWN:
                start_row--;
                break;
            case AStarComponent.DIRECTION_RIGHT:
                start_column--;
                break;
            case AStarComponent.DIRECTION_LEFT:
                start_column++;
                break;
        }

        // Row times cell height, minus a fixed 240, plus half the zombie's rectangle height and
        // the spot's Y offset. Example with cell height 40, row 2, rectangle height 60, offset 0:
        // 80 - 240 + 30 = -130.
        float posY = MapData.size.y * start_row - 240f + zombie.rectangle.Size.y * 0.5f * 1 + spot.offSetY;
        // Column times cell width, minus 427, plus half a cell per unit of sizeX so that wide
        // zombies sit centered over their cells, plus the X offset. Example with cell width 40,
        // column 2, sizeX 2, offset 0: 80 - 427 + 40 = -307.
        float posX = MapData.size.x * start_column - 427f + MapData.size.x * 0.5f * zombie.sizeX + spot.offSetX;
        // z is the y of the rectangle's bottom edge divided by 10, so a zombie lower on screen
        // gets a smaller z. With posY -130 and height 60: (-130 - 30) / 10 = -16.
        zombie.gameObject.transform.position = new Vector3(posX, posY, ((posY - zombie.rectangle.Size.y * 0.5f) / 10f));
    }

    /// <summary>
    /// Spawns a zombie of the given type and ID at a spawn spot and returns it already registered
    /// in zombieList. Types not named in the switch get no movement component and are not
    /// positioned here.
    /// </summary>
    public Zombie AppearZombieBySpot(ZombieSpotInfo spot, ZombieType zombieType,string ZombieID)
    {
        int random = Random.Range(1, 100);

        Zombie zombie = ZombieFactory.instance.CreateZombie(zombieType, ZombieID);
        ZombieSystemManager.instance.zombieList.Add(zombie);
        // Sets delegateAttackAnimation for the type; the fly arrival handler below calls it for
        // Bat_1019.
        ZombieAttack(zombie);

        switch (zombieType)
        {
            //跟随地面 死尸
            case ZombieType.Normal_0_1001:
            case ZombieType.Normal_1_1002:
            case ZombieType.Normal_2_1003:
            case ZombieType.Normal_3_1004:
            case ZombieType.HalfBody_1005:
            case ZombieType.Destructive_1009:

            case ZombieType.Witch_1012:
            case ZombieType.Small_1015:
            case ZombieType.Dog_1021:

            //日本死尸
            case ZombieType.JP_Normal_1001:
            case ZombieType.JP_Normal_1002:
            case ZombieType.JP_Normal_1003:
            case ZombieType.JP_Normal_1004:
            case ZombieType.JP_Normal_1005:
            case ZombieType.JP_Normal_1006:
            case ZombieType.JP_Normal_1007:

            //俄罗斯死尸
            case ZombieType.RU_Normal_1001:
            case ZombieType.RU_Normal_1002:
            case ZombieType.RU_Normal_1003:
            case ZombieType.RU_Normal_1004:
            case ZombieType.RU_Normal_1005:

            //蒙古死尸
            case ZombieType.ME_Normal_1001:
            case ZombieType.ME_Normal_1002:
            case ZombieType.ME_Normal_1003:
            case ZombieType.ME_Normal_1004:
            case ZombieType.ME_Normal_1005:
            case ZombieType.ME_Normal_1006:
    

                // Ground walkers get A* path-finding that starts from the spot's cell and heading,
                // then placement, then a smoke effect attached to the zombie. The spot's own row
                // and column go to A*, while SetPosition uses the shifted cell.
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                break;
            // 远程死尸
            case ZombieType.Remote_1_1006:
            case ZombieType.Remote_2_1007:
            case ZombieType.Remote_3_1008:
            case ZombieType.JP_Remote_1_1010:
            case ZombieType.JP_Remote_2_1011:
            case ZombieType.Jp_Remote_3_1012:
            case ZombieType.RU_remote_1_1008:
            case ZombieType.RU_remote_2_1009:
                // Remote types get offset 120 and the remote path-finding set-up, whose
                // destination is a randomly chosen wall point; no smoke is added.
                zombie.offset = 120f;
                AddRemoteTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;

            // 盾牌死尸
            case ZombieType.WithShielded_1010:
                // The shielded zombie uses its own path-finding set-up, which always adds obstacle
                // search and lets the shield component control sequence changes.
                AddWithShieldComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                break;
            // 美女死尸
            case ZombieType.Beauty_1011:
                // The beauty zombie is placed and given its component, but no path-finding
                // component here.
                SetPosition(zombie, spot);
                AddBeautyComponentTo(zombie);
                break;
            // 自爆死尸
            case ZombieType.SelfDestruct_1013:
                // Self-destruct zombie gets path-finding and placement only; its attack callback
                // from ZombieAttack attacks once and then kills it.
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
            // 召唤师死尸
            case ZombieType.Summon_1014:
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddSummonComponentTo(zombie);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                SetPosition(zombie, spot);
                break;
            case ZombieType.Metal_1016:
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddMetalComponentTo(zombie);
                SetPosition(zombie, spot);
                break;
            // Flying types are placed and given FlyComponent instead of A*. The fly arrival
            // handler chooses between Bat_1019's explode callback and a looping front attack.
            case ZombieType.Fly_1017:
            case ZombieType.FlyHeavy_1018:
            case ZombieType.Bat_1019:
            case ZombieType.JP_Fly_small_1008:
            case ZombieType.JP_Fly_heavy_1009:
            case ZombieType.RU_Fly_small_1006:
            case ZombieType.RU_Fly_heavy_1007:
                SetPosition(zombie, spot);
                AddFlyComponentTo(zombie);
                HeroSmoke.AttackSmokeTo(zombie);
                break;
            // The reward unit, like CommonPeople_1024 below, is removed through the factory when
            // A* reaches the last node, instead of attacking (see AddAstarComponentTo).
            case ZombieType.Reward_unit_1020:
                SetPosition(zombie, spot);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddRewardComponentTo(zombie);
                break;
            case ZombieType.CommonPeople_1024:
                SetPosition(zombie, spot);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                break;
            case ZombieType.AcidWater_1023:
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddAcidWaterComponentTo(zombie);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                SetPosition(zombie, spot);
                break;
            case ZombieType.Crystal_1026:
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                HeroSmoke.AttackSmokeTo(zombie);
                AddCrystalComponentTo(zombie);
                break;
            // Dodge_1025 gets its DodgeComponent inside AddAstarComponentTo, not from this case.
            case ZombieType.Dodge_1025:
                HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
            // The miner starts unattackable. AttackMiner's drill-out animation makes it
            // attackable, and walking makes it unattackable again.
            case ZombieType.Miner_1022:
                zombie.canBeAttack = false;
                HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
            // Cowboy's CowboyComponent is attached inside AddAstarComponentTo; offset is set to 80
            // first.
            case ZombieType.Cowboy_1027:
                zombie.offset = 80;
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
            case ZombieType.Fossiloil_1028:
                SetPosition(zombie, spot);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddFossilOilComponentTo(zombie);
                break;
            case ZombieType.WineBottle_1029:
                zombie.offset = 80;
                SetPosition(zombie, spot);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                break;

            case ZombieType.Pirate_1030:
                HeroSmoke.AttackSmokeTo(zombie);
                SetPosition(zombie, spot);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddPirateComponentTo(zombie);
                break;
			case ZombieType.SnowMonster_1031:
				HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
				AddSnowMonsterIceTo(zombie);
				SetPosition(zombie, spot);
				break;
            case ZombieType.Gemini_1032:
                HeroSmoke.AttackSmokeTo(zombie);
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddGeminiComponentTo(zombie);
                SetPosition(zombie, spot);
                break;

            case ZombieType.Bazooka_1033:
                SetPosition(zombie, spot);
                AddMissileComponentTo(zombie);
                //烟
                HeroSmoke.AttackSmokeTo(zombie);
                break;
            case ZombieType.Matador_1034:
                HeroSmoke.AttackSmokeTo(zombie);
                SetPosition(zombie, spot);
                // The matador is placed before its path-finding set-up, which also calls
                // MatadorComponent.Init.
                AddMatadorComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                break;
            // Cattle gets only its component; this case does neither placement nor path-finding.
            case ZombieType.Cattle_1035:
                AddCattleComponentTo(zombie);
                break;
            case ZombieType.SmallRebot_1036:
                HeroSmoke.AttackSmokeTo(zombie);
                // Robot path-finding: an A* component whose end node is driven by RebotComponent.
                AddRebotComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
            // Gemini_1032 and Gemini_1037 share the Gemini component; 1037 also sets offset 80 and
            // adds no smoke.
            case ZombieType.Gemini_1037:
                zombie.offset = 80;
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                AddGeminiComponentTo(zombie);
                SetPosition(zombie, spot);
                break;
            case ZombieType.Orangutan_1038:
                AddAstarComponentTo(zombie, spot.rowNum, spot.colNum, spot.zombieDirection);
                SetPosition(zombie, spot);
                break;
			case ZombieType.Bat_1039:
                SetPosition(zombie, spot);
                AddBlackBatComponentTo(zombie);
				break;
			// Dragon combines FlyComponent with DragonComponent.
			case ZombieType.Dragon_1040:
				SetPosition(zombie, spot);
				AddFlyComponentTo(zombie);
				AddDragonComponentTo(zombie);
			break;
        }
        // The same object that was added to zombieList.
        return zombie;
    }

    /// <summary>
    /// Spawns a zombie at a world position; this class uses it when a Normal-type zombie dies. A
    /// position beyond the grid's upper bounds or on a non-walkable cell produces no zombie.
    /// </summary>
    public void AppearZombieByPosition(Vector3 position, ZombieType zombieType, int index = 1)
    {
        // node.x is compared to ROWS and node.y to COLUMNS, so x holds the row and y the column.
        Vector2 node = MapData.XYToIJ(new Vector2(position.x, position.y));
        // A row or column at or past the grid size aborts the spawn; negative values are clamped
        // to 0 below instead.
        if(node.x >= MapData.ROWS || node.y >= MapData.COLUMNS)
        {//溢出
            return;
        }
        if(node.x < 0)
        {
            node.x=0;
        }
        if(node.y<0)
        {
            node.y = 0;
            
        }
        // The row is capped at 14 for the cell lookup; a spawn on a cell that A* reports as not
        // walkable is dropped.
        if(!AStar.isWalkNode(ZombieSystemManager.instance.map.cells[Mathf.Min((int)node.x, 14), (int)node.y]))
        {//障碍物处不让复活
            return;
        }
        // A second clamp keeps the row in 0..14 and pulls a column above 31 back to 30 before the
        // values reach A*.
        if (node.x < 0) node.x = 0;


        if (node.x >= 15) node.x = 14;


        if (node.y < 0) node.y = 0;
        if (node.y > 31) node.y = 30;

        // The ID is the enum's integer value followed by index; with an enum value of 1005 and
        // index 1, it becomes "10051".
        Zombie zombie = ZombieFactory.instance.CreateZombie(zombieType, ((int)zombieType).ToString() + string.Empty + index);
        // Unlike SetPosition, the given world position is used directly, with no grid alignment.
        zombie.transform.position = position;
        //加入尸群队列
        ZombieSystemManager.instance.zombieList.Add(zombie);
        //死尸攻击
        ZombieAttack(zombie);
        // Only these three types get path-finding here, all heading DOWN; any other type stays
        // where it was created.
        switch (zombieType)
        {
            case ZombieType.HalfBody_1005:
                // Direction down is used for every unit spawned this way.
                AddAstarComponentTo(zombie, (int)node.x, (int)node.y, AStarComponent.DIRECTION_DOWN);
                break;
            case ZombieType.Small_1015:
                AddAstarComponentTo(zombie, (int)node.x, (int)node.y, AStarComponent.DIRECTION_DOWN);
                break;

            case ZombieType.Witch_1012:
               
                // Witch first loops Idle; path-finding is attached from the sequence-end callback
                // for Idle, so it starts moving only once Idle reports an end. This replaces any
                // earlier delegateSequenceEnd on the animation.
                zombie.GetComponent<SpriteAnimation>().Play("Idle", SpriteAnimation.PlayMode.Repeat);
                zombie.GetComponent<SpriteAnimation>().delegateSequenceEnd = (delegate (string name)
                {
                    if (name == "Idle")
                    {
                        AddAstarComponentTo(zombie, (int)node.x, (int)node.y, AStarComponent.DIRECTION_DOWN);
                    }
                });
                break;
        }
    }

    /// <summary>
    /// 检查该死尸是否需要寻找障碍物
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool isNeedSearchObstacle(ZombieType type)
    {
        // false means AddAstarComponentTo attaches no SearchObstacleComponent, so the A* end node
        // is not redirected toward obstacles. In this class, spawns of the remote and Dragon types
        // go through AddRemoteTo and the fly set-up rather than AddAstarComponentTo.
        switch (type)
        {
            case ZombieType.Reward_unit_1020:
            case ZombieType.AcidWater_1023:
            case ZombieType.CommonPeople_1024:
            case ZombieType.Cowboy_1027:
            case ZombieType.WineBottle_1029:
            case ZombieType.Pirate_1030:
            case ZombieType.Remote_1_1006:
            case ZombieType.Remote_2_1007:
            case ZombieType.Remote_3_1008:
            //日本远程
            case ZombieType.JP_Remote_1_1010:
            case ZombieType.JP_Remote_2_1011:
            case ZombieType.Jp_Remote_3_1012:
            //俄罗斯远程
            case ZombieType.RU_remote_1_1008:
            case ZombieType.RU_remote_2_1009:

			case ZombieType.Dragon_1040:
                return false;
            default:
                return true;
        }
    }
    #region Component
    /// <summary>
    /// 寻路组件
    /// </summary>
    /// <param name="zombie"></param>
    /// <param name="startRow"></param>
    /// <param name="startColumn"></param>
    /// <param name="startDirection"></param>
    public void AddAstarComponentTo(Zombie zombie, int startRow, int startColumn, int startDirection)
    {
        // Attaches A* starting at the given cell and heading. It then subscribes the arrival
        // handler, optional obstacle search, type-specific helpers and a death handler.
        AStarComponent astarComponent = AStarComponent.AttachToZombie(zombie, startRow, startColumn, startDirection);
        astarComponent.delegateArrivedLastNode += (() =>
        {
            // Reward and CommonPeople units are returned to the factory when they reach the last
            // node; every other type begins looping attacks there.
            if (zombie.zombieType == ZombieType.Reward_unit_1020||
                zombie.zombieType == ZombieType.CommonPeople_1024)
            {
               
                ZombieFactory.instance.DestroyZombie(zombie.zombieType, zombie);
            }
            else
            {
                zombie.LoopAttack();
            }
        });

        if (isNeedSearchObstacle(zombie.zombieType))
        {
            // Obstacle search redirects A* by passing a [row, column] pair to ChangeEndNode, and
            // it reads A*'s current node through the GetCurrentNode delegate.
            SearchObstacleComponent searchObstacle = SearchObstacleComponent.AttachedTo(zombie);
            searchObstacle.DelegateUpdatePath += (node =>
            {
                astarComponent.ChangeEndNode(node[0], node[1]);
            });
            searchObstacle.currentNode = astarComponent.GetCurrentNode;
        }
        //控制闪烁
        if (zombie.zombieType == ZombieType.Dodge_1025)
        {
            // DodgeComponent reads heading and arrival state from A*, and A* asks it whether the
            // animation sequence may change.
            DodgeComponent dodgeComponent = DodgeComponent.AttachedTo(zombie);
            dodgeComponent.directionDown = astarComponent.IsDirectionDown;
            dodgeComponent.onInvisibleControl = astarComponent.IsArriveLastNode;
            astarComponent.changeSequence = dodgeComponent.changeSequence;
        }
        //控制回飞刀死尸
        if (zombie.zombieType == ZombieType.Cowboy_1027)
        {
            // The same two-way wiring as for dodge, for the cowboy.
            CowboyComponent cowboyComponent = CowboyComponent.AttachedTo(zombie);
            cowboyComponent.isArriveTarget = astarComponent.IsArriveLastNode;
            astarComponent.changeSequence = cowboyComponent.ChangeSequence;
        }
        // Matches every type whose enum name contains "Normal", including the JP_, RU_ and ME_
        // variants. HalfBody_1005 does not match, so a spawned half body cannot spawn another.
        if (zombie.zombieType.ToString().Contains("Normal"))
        {
            zombie.delegateDead += (() =>
            {
                // Random.Range(1, 100) with ints yields 1 to 99, so values 1 to 9 pass: 9 in 99,
                // about 9.1 percent. No half body appears during a reward wave.
                if (Random.Range(1, 100) < 10 && !ZombieSystemManager.instance.duringRewardWave)
                {
                    AppearZombieByPosition(zombie.transform.position, ZombieType.HalfBody_1005);
                }
            });
        }
    }

    /// <summary>
    /// 给死尸添加带盾寻路组件
    /// </summary>
    /// <param name="zombie"></param>
    /// <param name="startRow"></param>
    /// <param name="startColumn"></param>
    /// <param name="startDirection"></param>
    public void AddWithShieldComponentTo(Zombie zombie, int startRow, int startColumn, int startDirection)
    {
        // Like AddAstarComponentTo, but it always adds obstacle search and always attacks on
        // arrival. The shield component gets the arrival state and decides sequence changes.
        AStarComponent astarComponent = AStarComponent.AttachToZombie(zombie, startRow, startColumn, startDirection);
        astarComponent.delegateArrivedLastNode += (() =>
        {
            zombie.LoopAttack();
        });

        SearchObstacleComponent searchObstacle = SearchObstacleComponent.AttachedTo(zombie);
        searchObstacle.DelegateUpdatePath += (node =>
        {
            astarComponent.ChangeEndNode(node[0], node[1]);
        });
        searchObstacle.currentNode = astarComponent.GetCurrentNode;

        WithShieldComponent withShieldComponent = WithShieldComponent.AttachedTo(zombie);
        withShieldComponent.isArriveTarget = astarComponent.IsArriveLastNode;
        astarComponent.changeSequence = withShieldComponent.CanChangeSequence;
    }

    /// <summary>
    /// 给死尸添加机器人寻路组件
    /// </summary>
    public void AddRebotComponentTo(Zombie zombie, int startRow, int startColumn, int startDirection)
    {
        // An A* component whose end node is changed only by RebotComponent's path updates; arrival
        // starts looping attacks.
        AStarComponent astarComponent = AStarComponent.AttachToZombie(zombie, startRow, startColumn, startDirection);
        astarComponent.delegateArrivedLastNode += (() =>
        {
            zombie.LoopAttack();
        });

        RebotComponent rebotComponent = RebotComponent.AttachedTo(zombie);
        rebotComponent.DelegateUpdatePath += (node =>
        {
            astarComponent.ChangeEndNode(node[0], node[1]);
        });
    }

    /// <summary>
    /// 斗牛士
    /// </summary>
    public void AddMatadorComponentTo(Zombie zombie, int startRow, int startColumn, int startDirection)
    {
        // MatadorComponent is attached right after A* because the arrival handler captures it.
        AStarComponent astarComponent = AStarComponent.AttachToZombie(zombie, startRow, startColumn, startDirection);
        MatadorComponent matadorComponent = MatadorComponent.AttachedTo(zombie);
        astarComponent.delegateArrivedLastNode += (() =>
        {
            // Arriving before the middle state waves the flag; arriving once isMiddle is true
            // starts looping attacks.
            if (!matadorComponent.isMiddle)
            {
                matadorComponent.WaveFlag();
            }
            else
            {
                zombie.LoopAttack();
            }
        });

        matadorComponent.DelegateUpdatePath += (node =>
        {
            astarComponent.ChangeEndNode(node[0], node[1]);
        });

        // MatadorComponent asks A* through CanChangePath whether the path may change.
        matadorComponent.OnChangePath = astarComponent.CanChangePath;

        // Init runs after both callbacks are set; a path update raised before the subscription
        // above would not reach A*.
        matadorComponent.Init();
    }

    public void AddFlyComponentTo(Zombie zombie)
    {
        // FlyComponent moves the zombie without A*; its arrival handler picks the attack.
        FlyComponent flyComponent = FlyComponent.AttachedTo(zombie);
        flyComponent.delegateArriveTarget += (() =>
        {
			// Bat_1019 uses its ZombieAttack callback (AttackExplode), which attacks once and
			// kills the bat; the null check skips it if no callback is set.
			if (zombie.zombieType == ZombieType.Bat_1019)
			{
				if (zombie.delegateAttackAnimation != null)
				{
					zombie.delegateAttackAnimation(true);
				}
			}
			else
			{
                // All other fliers, including Dragon_1040, loop Attack_front and start looping
                // attacks.
                zombie.GetComponent<SpriteAnimation>().Play("Attack_front", SpriteAnimation.PlayMode.Repeat);
                zombie.LoopAttack();
			}
        });
    }

    public void AddSummonComponentTo(Zombie zombie)
    {
        SummonComponent summonComponent = SummonComponent.AttachedToZombie(zombie);
    }

    public void AddBeautyComponentTo(Zombie zombie)
    {
        BeautyComponent beautyComponent = BeautyComponent.AttachedToZombie(zombie);
    }
    public void AddMetalComponentTo(Zombie zombie)
    {
        MetalComponent metalComponent = MetalComponent.AttachTo(zombie);
    }

	/// <summary>
	/// Attaches MetalComponent, the same component that AddMetalComponentTo attaches.
	/// </summary>
	public void AddSnowMonsterIceTo(Zombie zombie)
	{
		MetalComponent metalComponent = MetalComponent.AttachTo(zombie);
	}

    public void AddRemoteTo(Zombie zombie, int startRow, int startColumn, int startDirection)
    {
        AStarComponent astarComponent = AStarComponent.AttachToZombie(zombie, startRow, startColumn, startDirection);
        astarComponent.delegateArrivedLastNode += (() =>
        {
            zombie.LoopAttack();
        });
        RemoteComponent remoteComponent = RemoteComponent.AttachedTo(zombie);
        // WALL_POINT_GRID is indexed as [row, 0] and [row, 1], so Length / 2 is its row count, and
        // the int Range excludes the upper bound. Example: 6 wall points give Length 12 and an
        // index from 0 to 5.
        int _destinationIndex = UnityEngine.Random.Range(0, MapTool.WALL_POINT_GRID.Length / 2);
        // The index is drawn once and captured, so every path update sends this zombie to the same
        // wall point.
        remoteComponent.delegateUpdatePath = () =>
        {
            astarComponent.ChangeEndNode(MapTool.WALL_POINT_GRID[_destinationIndex, 0], MapTool.WALL_POINT_GRID[_destinationIndex, 1]);
        };
    }

    public void AddAcidWaterComponentTo(Zombie zombie)
    {
        AcidComponent acidComponent = AcidComponent.AttachedToZombie(zombie);
    }

    public void AddMinerComponentTo(Zombie zombie)
    {
        MinerComponent minerComponent = MinerComponent.AttachedToZombie(zombie);

    }

    public void AddFossilOilComponentTo(Zombie zombie)
    {
        FossilOilComponent fossilOilComponent = FossilOilComponent.AttachToZombie(zombie);
    }

    public void AddMissileComponentTo(Zombie zombie)
    {
        MissileComponent missileComponent = MissileComponent.AttachToZombie(zombie);
    }

    public void AddPirateComponentTo(Zombie zombie)
    {
        PirateComponent pirateComponent = PirateComponent.AttachedTo(zombie);
    }

    public void AddGeminiComponentTo(Zombie zombie)
    {
        GeminiComponent geminiComponent = GeminiComponent.AttachedTo(zombie);
    }

    public void AddCattleComponentTo(Zombie zombie)
    {
        CattleComponent cattleComponent = CattleComponent.CattleComponentTo(zombie);
    }

    public void AddRewardComponentTo(Zombie zombie)
    {
        RewardComponent rewardComponent = RewardComponent.AddRewardComponentTo(zombie);
    }
    public void AddCrystalComponentTo(Zombie zombie)
    {
        CrystalComponent crystalComponent = CrystalComponent.AttachedTo(zombie);
    }

    public void AddBlackBatComponentTo(Zombie zombie)
    {
        BlackBatComponent batComponent = BlackBatComponent.AttachedTo(zombie);
    }

    public void AddDragonComponentTo(Zombie zombie)
    {
        DragonComponent dragonComponent = DragonComponent.AttachTo(zombie);
    }
	#endregion
    #region 攻击动画
    //死尸攻击前动画
    public void ZombieAttack(Zombie zombie)
    {
        // Picks the attack-animation callback by type; any type not listed uses AttackNormal. Each
        // handler replaces zombie.delegateAttackAnimation.
        switch (zombie.zombieType)
        {
            case ZombieType.Normal_0_1001:
            case ZombieType.Normal_1_1002:
            case ZombieType.Normal_2_1003:
            case ZombieType.Normal_3_1004:
                AttackNormal(zombie);
                break;

            case ZombieType.Remote_3_1008:
                AttackRemoteSuper(zombie);
                break;
			case ZombieType.Bat_1019:
			case ZombieType.AcidWater_1023:
            case ZombieType.SelfDestruct_1013:
			case ZombieType.Small_1015:
                // These four types attack once and die, instead of attacking repeatedly.
                AttackExplode(zombie);
                break;
            case ZombieType.WineBottle_1029:
                AttackWineBottle(zombie);
                break;
            case ZombieType.SmallRebot_1036:
                AttackRobot(zombie);
                break;
            case ZombieType.Miner_1022:
                AttackMiner(zombie);
                break;
            default:
                AttackNormal(zombie);
                break;
        }
    }

    /// 普通死尸攻击
    private void AttackNormal(Zombie zombie)
    {
        // The components are fetched once and captured by the callback.
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        ZombieAttack zombieAttack = zombie.GetComponent<ZombieAttack>();
        // attackFront true plays Attack_front and false plays Attack_side. Facing is either scale
        // (1,1,1) with localScaleChange false, or mirrored (-1,1,1) with localScaleChange true.
        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            if (attackFront)
            {
                spriteAnimation.Play("Attack_front", SpriteAnimation.PlayMode.Repeat);
                // A front attack faces by the sign of x: left of x = 0 keeps the normal scale,
                // while 0 or to the right mirrors.
                if (zombie.Position.x < 0)
                {
                    zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                    zombie.localScaleChange = false;
                }
                else
                {
                    zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                    zombie.localScaleChange = true;
                }
            }
            else
            {
                spriteAnimation.Play("Attack_side", SpriteAnimation.PlayMode.Repeat);
                // A side attack on an obstacle faces the obstacle: normal scale when the zombie is
                // left of it, mirrored otherwise. Without a target, it falls back to the sign of
                // x.
                if (zombieAttack.isAttackObstacle && zombieAttack.targetObstacle != null)
                {
                    if (zombie.Position.x < zombieAttack.targetObstacle.Position.x)
                    {
                        zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                        zombie.localScaleChange = false;
                    }
                    else
                    {
                        zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                        zombie.localScaleChange = true;
                    }
                }
                else
                {
                    if (zombie.Position.x < 0)
                    {
                        zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                        zombie.localScaleChange = false;
                    }
                    else
                    {
                        zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                        zombie.localScaleChange = true;
                    }
                }
            }
        });
    }

    //自爆死尸
    private void AttackExplode(Zombie zombie)
    {
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        // Turning off continuousAttack makes this a single attack.
        zombie.continuousAttack = false;
        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            ZombieAttack zombieAttack = zombie.GetComponent<ZombieAttack>();
            // Damage is applied before Dead, so the attack lands even though the zombie dies in
            // the same call.
            zombieAttack.Attack();
            zombie.Dead();
        });
    }

    /// 超级远程死尸攻击
    private void AttackRemoteSuper(Zombie zombie)
    {
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        // The prefab needs children named "Saving" and "Attack_light" that have a SpriteAnimation;
        // otherwise Find returns null and calling GetComponent on it throws.
        SpriteAnimation saving = zombie.transform.Find("Saving").GetComponent<SpriteAnimation>();
        SpriteAnimation attackLight = zombie.transform.Find("Attack_light").GetComponent<SpriteAnimation>();
        // Both effects start hidden.
        attackLight.gameObject.SetActive(false);
        saving.gameObject.SetActive(false);
        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            // On each trigger the body freezes on Walk_front and the Saving effect is shown, which
            // begins the charge-then-fire cycle.
            spriteAnimation.Play("Walk_front", SpriteAnimation.PlayMode.Repeat);
            spriteAnimation.Stop();
            saving.gameObject.SetActive(true);
            // Whenever Attack_front finishes, the body freezes again and Saving is shown and
            // replayed, so firing and charging alternate.
            spriteAnimation.delegateSequenceEnd = ((string obj) =>
            {
                if (obj == "Attack_front")
                {
                    spriteAnimation.Play("Walk_front", SpriteAnimation.PlayMode.Repeat);
                    spriteAnimation.Stop();
                    saving.gameObject.SetActive(true);
                    saving.Play();
                }
            });
            // When Saving ends, the body resumes, Saving hides, the Attack_light flash shows and
            // plays, and Attack_front starts.
            saving.delegateSequenceEnd = ((string savename) =>
            {
                spriteAnimation.Resume();
                saving.gameObject.SetActive(false);
                attackLight.gameObject.SetActive(true);
                attackLight.Play();
                spriteAnimation.Play("Attack_front", SpriteAnimation.PlayMode.Repeat);
            });
            // The flash hides itself when its sequence ends.
            attackLight.delegateSequenceEnd = ((string name) =>
            {
                attackLight.gameObject.SetActive(false);
            });
            // Faces by the sign of x, as in AttackNormal.
            if (zombie.Position.x < 0)
            {
                zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                zombie.localScaleChange = false;
            }
            else
            {
                zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                zombie.localScaleChange = true;
            }
        });
    }

    /// 投掷酒瓶死尸攻击
    private void AttackWineBottle(Zombie zombie)
    {
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        // Locals captured by the callback; each trigger assigns them before use.
        string endSequenceName;
        string middleSequenceName;
        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            if (attackFront)
            {
                endSequenceName = "Attack_front";
                middleSequenceName = "zombie_wine_bottle_attack_front_3";
            }
            else
            {
                endSequenceName = "Attack_side";
                middleSequenceName = "zombie_wine_bottle_attack_side_3";
                // Side throws set facing by the sign of x; front throws keep the current scale.
                spriteAnimation.Play("Attack_side", SpriteAnimation.PlayMode.Repeat);
                if (zombie.Position.x < 0)
                {
                    zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                    zombie.localScaleChange = false;
                }
                else
                {
                    zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                    zombie.localScaleChange = true;
                }
            }

            // Starts the chosen attack sequence; a side throw plays Attack_side a second time
            // here.
            spriteAnimation.Play(endSequenceName, SpriteAnimation.PlayMode.Repeat);
            ZombieAttack zombieAttack = zombie.GetComponent<ZombieAttack>();
            // On frame 3 of any sequence whose name contains "Attack", a spinning bottle is
            // thrown.
            spriteAnimation.delegateSequenceMiddle = ((int index) =>
            {
                if (spriteAnimation.currentSequenceName.Contains("Attack") && index == 3)
                {
                    // When the spin ends, the attack is applied, a broken bottle appears at the
                    // spinner's position with z 10 lower, and the spinner is destroyed. After the
                    // broken animation ends, the broken bottle is destroyed and the zombie's
                    // animation plays again.
                    GameObject gameObjectRotate = ZombieFactory.instance.CreateWineBottleRotate();
                    gameObjectRotate.GetComponent<WineBottleRotate>().delegateEndOfWineBottleRotate = (() =>
                    {
                        zombieAttack.Attack();
                        GameObject gameObjectBroken = ZombieFactory.instance.CreateWineBottleBroken();
                        gameObjectBroken.transform.position = new Vector3(gameObjectRotate.transform.position.x, gameObjectRotate.transform.position.y, gameObjectRotate.transform.position.z - 10f);
                        ZombieFactory.instance.DestroyWineBottleRotate(gameObjectRotate);
                        gameObjectBroken.GetComponent<SpriteAnimation>().delegateSequenceEnd = ((string brokenName) =>
                        {
                            ZombieFactory.instance.DestroyWineBottleBroken(gameObjectBroken);
                            spriteAnimation.Play();
                        });
                    });
                    // The spinner starts at the zombie's position with z 100 lower.
                    gameObjectRotate.transform.position = new Vector3(spriteAnimation.transform.position.x, spriteAnimation.transform.position.y, spriteAnimation.transform.position.z - 100f);

                    // With an obstacle target the bottle flies to it; otherwise it flies to a
                    // random x from -30 to 29 (the int Range excludes 30) at y -220, z -160.
                    // Either way, zombie.damage is passed to Init.
                    if (zombieAttack.isAttackObstacle && zombieAttack.targetObstacle != null)
                    {
                        gameObjectRotate.GetComponent<WineBottleRotate>().Init(zombie.damage, zombieAttack.targetObstacle.transform.position);
                    }
                    else
                    {
                        gameObjectRotate.GetComponent<WineBottleRotate>().Init(zombie.damage, new Vector3(UnityEngine.Random.Range(-30, 30), -220f, -160f));
                    }
                }
            });
            // The attack sequence stops at its end; the broken-bottle callback calls Play to
            // restart it.
            spriteAnimation.delegateSequenceEnd = ((string name) =>
            {
                spriteAnimation.Stop();
            });
        });
    }

    ///机器人死尸攻击
    private void AttackRobot(Zombie zombie)
    {
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();

        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            // The robot plays Attack_start through once, then switches to a looping Attack when
            // Attack_start ends.
            spriteAnimation.Play("Attack_start", SpriteAnimation.PlayMode.Repeat);
            spriteAnimation.delegateSequenceEnd = (delegate (string name)
            {
                if (name == "Attack_start")
                {
                    spriteAnimation.Play("Attack", SpriteAnimation.PlayMode.Repeat);
                }
            });
        });
    }

    //地鼠
    private void AttackMiner(Zombie zombie)
    {
        // Unlike the other handlers, this one installs the sequence-end and update callbacks at
        // set-up, not on each trigger.
        SpriteAnimation spriteAnimation = zombie.GetComponent<SpriteAnimation>();
        zombie.delegateAttackAnimation = (delegate (bool attackFront)
        {
            // Drilling out makes the miner attackable; a side drill-out also faces by the sign of
            // x.
            if (attackFront)
            {
                spriteAnimation.Play("Drill_out_front", SpriteAnimation.PlayMode.Repeat);
                zombie.canBeAttack = true;
            }
            else
            {
                spriteAnimation.Play("Drill_out_side", SpriteAnimation.PlayMode.Repeat);
                zombie.canBeAttack = true;
                if (zombie.Position.x < 0)
                {
                    zombie.transform.localScale = new Vector3(1f, 1f, 1f);
                    zombie.localScaleChange = false;
                }
                else
                {
                    zombie.transform.localScale = new Vector3(-1f, 1f, 1f);
                    zombie.localScaleChange = true;
                }
            }

        });
        // The end of each drill-out moves into the matching looping attack.
        spriteAnimation.delegateSequenceEnd = (delegate (string name)
        {
            if (name == "Drill_out_front")
            {
                spriteAnimation.Play("Attack_front", SpriteAnimation.PlayMode.Repeat);
            }
            if (name == "Drill_out_side")
            {
                spriteAnimation.Play("Attack_side", SpriteAnimation.PlayMode.Repeat);
            }
        });
        // Each update while a Walk sequence plays and the miner is attackable makes it
        // unattackable again, so it can be hit only after surfacing.
        zombie.delegateUpdate = (delegate ()
        {
            if (spriteAnimation.currentSequenceName.Contains("Walk") && zombie.canBeAttack)
            {
                zombie.canBeAttack = false;
            }
        });
    }
    #endregion

}
