using System.Collections;
using UnityEngine;

public class GamePlayTimer : MonoBehaviour
{
    /// <summary>
    /// Static, so listeners subscribe without a timer reference. WaitForSeconds uses scaled time,
    /// so ticks pause while Time.timeScale is 0.
    /// </summary>
    public static System.Action scaledTimerEvent;
    void Start()
    {
        StartTimer();
    }

    /// <summary>
    /// Each call starts another runner, and each runner fires the event once per second.
    /// </summary>
    public void StartTimer()
    {
        StartCoroutine(TimerRunner());
    }

    IEnumerator TimerRunner()
    {
        while (true)
        {
            //wait for one second to invoke the Timer once
            yield return new WaitForSeconds(1);
            //check if the action is not null
            if (scaledTimerEvent != null)
            {
                //invoke the action so that the the listners will be notified
                scaledTimerEvent();
            }
        }
    }
}
