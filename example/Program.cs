// The start: does the engine's part only. GameMgr builds what a scene would hold; the monsters named on the
// command line come from PlanetMonster.CreateMonster; then three seconds of frames run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

EngineLoop.Clear();
new GameObject("GameMgr").AddComponent<GameMgr>();

var monsters = new List<StatusScript>();
for (int i = 0; i < args.Length; ++i)
    monsters.Add(PlanetMonster.CreateMonster(Enum.Parse<ObjectPoolManager.PoolType>(args[i]), new Vector3(i * 5f, 0f)));

for (int frame = 0; frame < 180; ++frame)
    EngineLoop.Step(1f / 60f);

foreach (MonsterStatusScript m in monsters.Where(m => m != null))
{
    Console.WriteLine($"{m.keyCategory}/{m.keyName}: exp {m.exp}, reward {m.RewardId}, HP {m.status[7]}/{m[PlanetUtil.CharacterStat.MaxHp]}");
    Console.WriteLine("  skills: " + string.Join(", ", m.skills.Select(s => s.GetType().Name)));
    Console.WriteLine("  phases: " + string.Join(", ", m.phases.Select(p => $"HP rate {p.hpRate}: special skill {p.specialSkillIdx}, {p.color}")));
}

var player = GameMgr.Instance.player;
Console.WriteLine($"{player.name}: level {player[PlanetUtil.CharacterStat.Level]}, HP {player.status[7]}/{player[PlanetUtil.CharacterStat.MaxHp]}, exp {player.status[11]}/{player[PlanetUtil.CharacterStat.MaxExp]}");
