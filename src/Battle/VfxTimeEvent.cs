/*
 * Serializable timeline entries: an event id fired at a time since start, plus a hit-impulse value
 * for attack events.
 */
using System;
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using SanGuo.DB;

namespace Battle{
[Serializable]
public class TimeEvent{
	public string eventId;
	public float timeSinceStart;
}

[Serializable]
public class AtkTimeEvent : TimeEvent{
	public float atkImpulse;	// 打击感控制
}

}
