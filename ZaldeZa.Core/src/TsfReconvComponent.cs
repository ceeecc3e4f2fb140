/*
 * Shares one TsfReconv instance among all live components through a reference count guarded by
 * syncObject. The first constructor creates and initializes the instance, later ones only
 * increment the count, and the Dispose that drops the count to zero releases it. GetCandidateList
 * wraps the shared instance's lookup: the input comes first, and any failure leaves only the
 * input.
 */
using System;
using System.Collections.Generic;
using ZaldeZa.Core.TsfReconv;

namespace ZaldeZa.Core
{
	/// <summary>
	/// 変換サービスを提供するコンポーネント
	/// </summary>
	public class TsfReconvComponent : IDisposable
	{
		/// <summary>
		/// TsfReconvクラスのインスタンス
		/// </summary>
		private static TsfReconv.TsfReconv reconvInstance = null;

		/// <summary>
		/// 使用数
		/// </summary>
		private static int useCount = 0;

		/// <summary>
		/// 同期オブジェクト
		/// </summary>
		private static readonly object syncObject = new object();

		/// <summary>
		/// This flag is tracked per instance, so disposing one component twice decrements the
		/// shared count only once.
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// 新しいTsfReconvComponentインスタンスを初期化する
		/// </summary>
		public TsfReconvComponent()
		{
			lock (syncObject)
			{
				// A count of zero or less means no live instance exists, so a new one is created
				// and initialized.
				if (useCount <= 0)
				{
					reconvInstance = new ZaldeZa.Core.TsfReconv.TsfReconv();
					reconvInstance.Initialize();
					useCount = 1;
				}
				else
				{
					useCount++;
				}
			}
		}

		/// <summary>
		/// かなから変換効補単語のリストを変換する
		/// </summary>
		/// <param name="kana">変換するひらがな</param>
		/// <returns>ひらがなに対する変換効補単語のリスト</returns>
		public List<string> GetCandidateList(string kana)
		{
			List<string> result = new List<string>();
			// The input is always the first entry, so callers get at least one choice.
			result.Add(kana);
			List<string> candidates;
			try
			{
				candidates = reconvInstance.GetCandidateList(kana);
			}
			catch
			{
				// Any exception from the lookup yields a list holding only the input.
				return result;
			}
			for (int i = 0; i < candidates.Count; i++)
			{
				string newText = candidates[i];
				// Only copies equal to the input are dropped. Example: input "かな" with candidates
				// ["仮名", "かな", "カナ"] gives ["かな", "仮名", "カナ"].
				if (newText != kana)
				{
					result.Add(newText);
				}
			}
			return result;
		}

		#region IDisposable メンバ

		/// <summary>
		/// TsfReconvComponentインスタンスを解放する
		/// </summary>
		public void Dispose()
		{
			lock (syncObject)
			{
				if (disposed)
				{
					return;
				}
				disposed = true;
				useCount--;
				// The count is clamped at zero before the shared instance is released and cleared,
				// so the next constructor builds a fresh one.
				if (useCount <= 0)
				{
					useCount = 0;
					if (reconvInstance != null)
					{
						reconvInstance.Release();
						reconvInstance = null;
					}
				}
			}
		}

		#endregion
	}
}
