using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One point of a camera move: relPosition in the coordinate system of the attacker, the
    /// targets or a team, reached changeTime seconds after the point before it (at once when
    /// isInstant); willZoom frames all targets.
    /// </summary>
    [Serializable]
    public class RelativeAnimCurvePos
    {
        public CoordinateSystem coordinateSys;
        public Vector3 relPosition;
        public float changeTime;
        public bool isInstant;
        public bool willZoom;

        [NonSerialized]
        public int attackActorId;
        [NonSerialized]
        public List<int> targetActorIdList = new List<int>();

        public RelativeAnimCurvePos Clone()
        {
            RelativeAnimCurvePos pos = new RelativeAnimCurvePos();
            pos.coordinateSys = coordinateSys;
            pos.relPosition = relPosition;
            pos.changeTime = changeTime;
            pos.isInstant = isInstant;
            pos.willZoom = willZoom;
            return pos;
        }
    }
}
