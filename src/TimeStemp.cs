using System;

/*
 * TimeStemp.cs
 * 
 * A.D 2016년 4월 1일을 기준시간으로 지속되는 시간 구하기
 * 
 * *** 주의
 * 절대 1970년 1월 1일이 아닙니다.
 * ***
 * 
 * <예제코드>
 *		int minuteTimesTemp = TimeStemp.GetTimeStemp(); // System.DateTime.Now (현재시간) 계산
 */

/// <summary>
/// 시간 구하기 클래스
/// </summary>
public static class TimeStemp
{
    /// <summary>
    /// 기준시간
    /// A.D 2016년 4월 1일
    /// </summary>
    private static readonly DateTime startTime = new DateTime(2016, 4, 1, 0, 0, 0, 0).ToLocalTime();

	/// <summary>
	/// 현재까지 기준시간으로부터 지속되는 시간 구하기
	/// </summary>
	/// <returns>분 단위로 계산된다</returns>
	public static int GetTimeStemp()
    {
        // ToLocalTime reads the unspecified-kind start date as UTC, so minutes count from UTC
        // midnight. The cast truncates.
        TimeSpan interval = DateTime.Now.ToLocalTime() - startTime;
        
        return (int)interval.TotalMinutes;
    }

	/// <summary>
	/// 현재 시간 기준 다음날의 시간 구하기
	/// </summary>
	/// <returns>분 단위로 계산된다</returns>
	public static int GetNextDay()
	{
		// 밀리 세컨드까지 계산
		var now = DateTime.Now;
		var time = new TimeSpan(0, now.Hour, now.Minute, now.Second, now.Millisecond);
		var temp = time.Ticks;

		// This is today's local midnight plus one day, so at 15:30 the result is about 510 minutes
		// past GetTimeStemp.
		var dt = now.AddTicks(-temp).AddDays(1);

		TimeSpan interval = dt - startTime;

		return (int)interval.TotalMinutes;
	}
}
