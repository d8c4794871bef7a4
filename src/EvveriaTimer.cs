/*
 * Reports whether the game clock has moved past a deadline stored through setTime.
 */
using System;
using UnityEngine;

[Serializable]
public class EvveriaTimer
{
    float nextTime;

    public EvveriaTimer()
    {
        nextTime = Time.time;
    }

    public virtual void setTime(float nxTime)
        => nextTime = nxTime;

    public virtual bool isTimeUp()
        => Time.time > nextTime;
}
