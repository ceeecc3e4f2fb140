// Rebex.Security.Certificates の代替 (stubs/Rebex)。証明書の検証は .NET の X509Chain (失効確認なし) で行う。
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
	/// <summary> 検証のオプション </summary>
	public enum ValidationOptions
	{
		/// <summary> なし </summary>
		None = 0
	}

	/// <summary> 検証で見つかった問題 (ビットの組) </summary>
	[Flags]
	public enum ValidationStatus
	{
		/// <summary> 期限外 </summary>
		TimeNotValid = 1,
		/// <summary> 失効 </summary>
		Revoked = 2,
		/// <summary> 不明な認証局 </summary>
		UnknownCa = 4,
		/// <summary> 信頼されていないルート </summary>
		RootNotTrusted = 8,
		/// <summary> ルートまでつながらない </summary>
		IncompleteChain = 16,
		/// <summary> 不正な形式・署名 </summary>
		Malformed = 32,
		/// <summary> ホスト名が合わない </summary>
		CnNotMatch = 64,
		/// <summary> その他 </summary>
		UnknownError = 128
	}

	/// <summary> 検証の結果 </summary>
	public class ValidationResult
	{
		/// <summary> 問題が無ければ true </summary>
		public bool Valid
		{
			get { return Status == 0; }
		}

		/// <summary> 見つかった問題 </summary>
		public ValidationStatus Status { get; private set; }

		/// <summary> UnknownError の元になった X509ChainStatusFlags の値 </summary>
		public int ErrorCode { get; private set; }

		internal ValidationResult(ValidationStatus status, int errorCode)
		{
			Status = status;
			ErrorCode = errorCode;
		}
	}

	/// <summary> 証明書 </summary>
	public class Certificate
	{
		private readonly X509Certificate2 certificate;

		internal Certificate(X509Certificate2 certificate)
		{
			this.certificate = certificate;
		}

		/// <summary> 証明書のハッシュ (SHA-1) </summary>
		public byte[] GetCertHash()
		{
			return certificate.GetCertHash();
		}
	}

	/// <summary> サーバーが示した証明書の連鎖 </summary>
	public class CertificateChain
	{
		private readonly X509Certificate2 leaf;
		private readonly X509Certificate2[] others;

		internal CertificateChain(X509Certificate certificate, X509Chain chain)
		{
			leaf = new X509Certificate2(certificate);
			others = chain == null ? new X509Certificate2[0] : chain.ChainElements.Cast<X509ChainElement>().Select(e => e.Certificate).ToArray();
		}

		/// <summary> サーバー自身の証明書 </summary>
		public Certificate LeafCertificate
		{
			get { return new Certificate(leaf); }
		}

		/// <summary> 信頼できる認証局につながるか、期限内か、serverName に合うかを検証します (失効の確認はしない)。 </summary>
		public ValidationResult Validate(string serverName, ValidationOptions options)
		{
			ValidationStatus status = 0;
			X509ChainStatusFlags other = 0;
			using (X509Chain chain = new X509Chain())
			{
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				chain.ChainPolicy.ExtraStore.AddRange(others);
				bool built = chain.Build(leaf);
				foreach (X509ChainStatus s in chain.ChainStatus)
				{
					switch (s.Status)
					{
						case X509ChainStatusFlags.NoError:
						case X509ChainStatusFlags.RevocationStatusUnknown:
						case X509ChainStatusFlags.OfflineRevocation:
							break;
						case X509ChainStatusFlags.NotTimeValid:
						case X509ChainStatusFlags.NotTimeNested:
							status |= ValidationStatus.TimeNotValid;
							break;
						case X509ChainStatusFlags.Revoked:
							status |= ValidationStatus.Revoked;
							break;
						case X509ChainStatusFlags.UntrustedRoot:
							status |= ValidationStatus.RootNotTrusted;
							break;
						case X509ChainStatusFlags.PartialChain:
							status |= ValidationStatus.IncompleteChain;
							break;
						case X509ChainStatusFlags.NotSignatureValid:
							status |= ValidationStatus.Malformed;
							break;
						default:
							other |= s.Status;
							break;
					}
				}
				if (other != 0 || (!built && status == 0))
				{
					status |= ValidationStatus.UnknownError;
				}
			}
			if (serverName != null && !NameMatches(serverName))
			{
				status |= ValidationStatus.CnNotMatch;
			}
			return new ValidationResult(status, (int)other);
		}

		/// <summary> 証明書の名前 (subjectAltName の DNS 名と IP、無ければ CN) が serverName に合うか (先頭のワイルドカードも可) </summary>
		private bool NameMatches(string serverName)
		{
			var names = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(leaf.RawData).GetSubjectAlternativeNames()?
				.Where(n => n.Count == 2 && (Convert.ToInt32(n[0]) == 2 || Convert.ToInt32(n[0]) == 7)).Select(n => n[1].ToString()).ToList();
			if (names == null || names.Count == 0)
			{
				names = new[] { leaf.GetNameInfo(X509NameType.SimpleName, false) }.ToList();
			}
			return names.Any(name => string.Equals(name, serverName, StringComparison.OrdinalIgnoreCase)
				|| (name.StartsWith("*.") && serverName.IndexOf('.') > 0
					&& string.Equals(name.Substring(1), serverName.Substring(serverName.IndexOf('.')), StringComparison.OrdinalIgnoreCase)));
		}
	}
}
