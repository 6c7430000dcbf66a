using UnityEngine;

/*
 * Shuffle.cs
 * 결과값이 중복되지 않도록 난수 생성
 * 
 * <예제코드>
 *		int[] sample = Shuffle.ShuffleData(1, 100);
 *			1-100까지의 인덱스를 배열로 리턴
 *			
 *		Debug.Log(sample[Random.Range(0, 100)]);
 *			0-100번 중 난수를 결과값으로 출력
 *			
 *			
 *	시작값, 종료값 외에 단계값 지정 가능
 *			예)0-100까지 4마다 끊기는 인덱스 -> 0, 4, 8, 12...,96, 100
 *			
 *		int[] sample = Shuffle.ShuffleData(0, 100, 4);
 *
 *	마이너스 값도 가능하다
 *		int[] sample = Shuffle.ShuffleData(-300, 300);
 *
 *	index 길이만 정하고 초기값 0부터 시작시,
 *		int[] sample = Shuffle.ShuffleIndex(100);
 *		다른 범위로 자동 난수 생성은,
 *		int[] sample = Shuffle.ShuffleIndex(0, 100);
 *
 *	형식은 float으로 캐스팅 가능
 *		float[] sample = Shuffle.ShuffleData(0f, 100f, 1f);
 * 
 * */

/// <summary>
/// 요소(인덱스 아님) 일정 배열 이상은 배열을 분할 작업을 함.
/// (ex - 1-1000 과 같은 업청난 배열 수를 만들려고 하면 많은 메모리가 소모되기에 분할함)
/// </summary>
public static class Shuffle
{
	/// <summary>
	/// ShuffleData(start, end) returns at most this many values, and wider ranges are thinned by a
	/// larger step.
	/// </summary>
	private const int MAX_ARRAY_CNT = 20;

	/// <summary>
	/// 0부터 해당 숫자만큼 난수 배열 생성
	/// (0부터 100이면 0~100)
	/// </summary>
	public static int[] ShuffleIndex(int length)
	{
		// Holds 0 to length - 1, so ShuffleIndex(5) gives 0 to 4 in random order.
		int[] sample = new int[length];

		SetContinuousData(0, ref sample);

		ShuffleData(ref sample);

		return sample;
	}

	/// <summary>
	/// 앞값부터 뒤값까지 난수 배열 생성
	/// (2부터 100이면 2~100)
	/// </summary>
	public static int[] ShuffleIndex(int start, int end)
	{
		// end is excluded, so (2, 5) gives 2, 3, 4. end must not be below start, or the allocation
		// throws.
		int length = end - start;
		int[] sample = new int[length];

		SetContinuousData(start, ref sample);

		ShuffleData(ref sample);

		return sample;
	}

	/// <summary>
	/// 앞값부터 뒤값까지 난수 배열 데이터 생성
	/// (앞값이  뒤값이  ->  ~까지의 만큼 데이터를 생성, 이보다 많을시 20 개단위로 분할해 랜덤 데이터 생성
	/// </summary>
	public static int[] ShuffleData(int start, int end)
	{
		int step = 1;
		int length = end - start;

		// An empty range returns start twice.
		if (length == 0)
		{
			return new[] { start, end };
		}

		if (length > MAX_ARRAY_CNT)
		{
			// The step is an integer: 0 to 100 gives step 5 and 0, 5, ..., 95, while 0 to 50 gives
			// step 2 and 0, 2, ..., 38.
			step = length / MAX_ARRAY_CNT;
			length = MAX_ARRAY_CNT;
		}
		int[] sample = new int[length];

		SetContinuousData(start, ref sample, step);

		ShuffleData(ref sample);

		return sample;
	}

	/// <summary>
	/// 시작값, 끝값, 인터벌
	/// </summary>
	public static int[] ShuffleData(int start, int end, int interval)
	{
		// The count is truncated and end is excluded, so (0, 100, 4) gives 25 values, 0 to 96. An
		// interval of 0 throws.
		int length = ((end - start) / interval);
		int[] sample = new int[length];

		SetContinuousData(start, ref sample, interval);

		ShuffleData(ref sample);

		return sample;
	}

	/// <summary>
	/// 시작값, 끝값, 인터벌
	/// </summary>
	public static float[] ShuffleData(float start, float end, float interval)
	{
		// (0, 1, 0.25) gives 4 values: 0, 0.25, 0.5, 0.75.
		int length = (int)((end - start) / interval);
		float[] sample = new float[length];

		SetContinuousData(start, ref sample, interval);

		ShuffleData(ref sample);

		return sample;
	}

	/// <summary>
	/// 연속된 데이터 생성
	/// </summary>
	/// <param name="start">시작값</param>
	/// <param name="interval">간격</param>
	/// <param name="data">데이터 배열</param>
	private static void SetContinuousData(int start, ref int[] data, int interval = 1)
	{
		for (int i = 0; i < data.Length; i++)
		{
			data[i] = start + (i * interval);
		}
	}

	/// <summary>
	/// 연속된 데이터 생성
	/// </summary>
	/// <param name="start">시작값</param>
	/// <param name="interval">간격</param>
	/// <param name="data">데이터 배열</param>
	private static void SetContinuousData(float start, ref float[] data, float interval = 1)
	{
		for (int i = 0; i < data.Length; i++)
		{
			data[i] = start + (i * interval);
		}
	}

	/// <summary>
	/// 난수 생성
	/// </summary>
	private static void ShuffleData(ref int[] data)
	{
		// Values are only swapped, so each input value appears exactly once and none repeat.
		for (int i = 0; i < data.Length; i++)
		{
			int temp = data[i];

			int change = Random.Range(i, data.Length);
			data[i] = data[change];
			data[change] = temp;
		}
	}

	private static void ShuffleData(ref float[] data)
	{
		for (int i = 0; i < data.Length; i++)
		{
			float temp = data[i];

			int change = Random.Range(i, data.Length);
			data[i] = data[change];
			data[change] = temp;
		}
	}
}
