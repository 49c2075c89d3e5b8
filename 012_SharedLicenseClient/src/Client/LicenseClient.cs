/*
 * Checks and maintains a per-product software license held by CompactLicense, and talks to a
 * license web service with XML sent by HTTP POST. The public checks (IsEvaluating, IsSuperUser,
 * CheckFeature, GetEvaluationPeriodEnd) each run a CheckLicenseStatus overload first. That
 * overload loads the stored license for the product id, or the in-memory temporary license, and
 * tests its product, hardware fingerprint and dates before any feature lookup. Checks of a stored
 * license write the current time back as its Timestamp, so a later check can see a clock that was
 * set back. When a NotAuthenticException carries a CompactLicense, that license is revoked and a
 * report goes out through SendLicenseRequest. Licenses returned by the service pass through
 * ProcessLicense, which saves them when they fit and revokes them when product, fingerprint or
 * dates do not.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;
using Shared.Assembly;
using Shared.Auth;
using Shared.Auth.Exceptions;
using Shared.Auth.XML;
using Shared.LicenseClient.Properties;
using Shared.LicenseClient.XML;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;

namespace Shared.LicenseClient.Client
{
	/// <summary>
	///     Client for the server-based(!) LicenseService to license software
	/// </summary>
	public class LicenseClient : ILicenseClient, IDisposable
	{
		private LicenseState _state;
		private string _stateInfo;
		/// <summary>
		/// When non-null, the bool overloads of CheckLicenseStatus and CheckLicenseStatusEx use
		/// this license in place of the stored one. For it they skip the fingerprint test and never
		/// write a timestamp or save.
		/// </summary>
		private CompactLicense _licTemporary;

		/// <summary>
		/// Product-ID, use Assembly.Paths.GetAssemblyTitle(Assembly.GetEntryAssembly()) as default
		/// </summary>
		private readonly string _strProductId;

		/// <summary>
		///     Temporary license (for example delivered by Telephone Hotline)
		/// </summary>
		public CompactLicense TemporaryLicense
		{
			get { return _licTemporary; }
		}

		/// <summary>
		/// Product-ID
		/// </summary>
		public string ProductId
		{
			get { return _strProductId; }
		}

		/// <summary>
		///     Current State of license manager
		/// </summary>
		public LicenseState State
		{
			get { return _state; }
			private set { _state = value; }
		}

		/// <summary>
		///     Features of license
		/// </summary>
		public IEnumerable<string> Features
		{
			get
			{
				// Reads the stored license only, not the temporary one. A missing license yields
				// an empty list rather than null.
				CompactLicense cLicense = CompactLicense.GetInstance(_strProductId);
				return cLicense?.FeatureList.ToImmutableList() ?? ImmutableList.Create<string>();
			}
		}

		/// <summary>
		///     Information about the state
		/// </summary>
		public string StateInfo
		{
			get { return _stateInfo; }
			private set { _stateInfo = value; }
		}

		/// <summary>
		///     Constructor
		/// </summary>
		/// <param name="strProductId">Product-ID</param>
		public LicenseClient(string strProductId)
		{
			// Starts as Invalid. The private setter is the only way to change it, and the
			// constructor is the only caller shown.
			State = LicenseState.Invalid;

			if (string.IsNullOrEmpty(strProductId))
			{
				// An empty or null id falls back to the entry assembly title. This id is then
				// compared against every license's Product field.
				strProductId = Assembly.Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly());
			}

			_strProductId = strProductId;
		}

		/// <summary>
		///     Free resources
		/// </summary>
		public void Dispose()
		{
		}


		/// <summary>
		/// Copies in 4096-byte chunks until Read returns zero or less, which marks the end of the
		/// source stream.
		/// </summary>
		private void CopyStream(Stream src, Stream dest)
		{
			var buffer = new byte[4096];

			while (true)
			{
				int count = src.Read(buffer, 0, buffer.Length);
				if (count <= 0)
				{
					break;
				}

				dest.Write(buffer, 0, count);
			}
		}

		/// <summary>
		/// Revokes the license, then reports the exception type and the count returned by Revoke to
		/// the service. The service's reply is discarded. Any failure here is swallowed, so callers
		/// always continue with their own default result.
		/// </summary>
		private void HandleManipulation(CompactLicense l, Exception e)
		{
			try
			{
				int revoke = l.Revoke(l.Product);
				var compactLicenseRequest = new CompactLicenseRequest();
				compactLicenseRequest.Fingerprint = l.Fingerprint;
				compactLicenseRequest.Product = l.Product;
				compactLicenseRequest.Mail = Environment.UserName + "@" + Environment.MachineName + ".local";
				compactLicenseRequest.Command = "Manipulation detected, license revoked: " + revoke + " -> " + e.GetType();
				CompactLicense lic;
				SendLicenseRequest(compactLicenseRequest, out lic);
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
		}

		/// <summary>
		///     Sets a temporary compactLicense (for example directly delivered by telephone-hotline)
		/// </summary>
		/// <param name="strLicense"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public bool SetTemporaryLicense(string strLicense, out LicenseState state)
		{
			bool bReturn = false;

			state = LicenseState.Invalid;
			try
			{
				// The license is only parsed here. The result and state come from the out overload
				// of CheckLicenseStatus, which reads the stored license via GetInstance and not
				// this field.
				_licTemporary = CompactLicense.Deserialize(strLicense);
				bReturn = CheckLicenseStatus(out state);
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                // A parse or check failure drops the temporary license, leaving state Invalid and
                // the return value false.
                _licTemporary = null;
			}

			return bReturn;
		}

		/// <summary>
		///     Clears the temporary license
		/// </summary>
		public void ClearTemporaryLicense()
		{
			_licTemporary = null;
		}

		/// <summary>
		///     Is the application evaluating at the moment?
		/// </summary>
		/// <returns></returns>
        public bool IsEvaluating()
		{
			bool bReturn = false;
			try
			{
				// Any failure, whether an invalid license, an exception or a manipulation report,
				// leaves the default false. So callers cannot tell "not evaluating" apart from "no
				// valid license".
				if (CheckLicenseStatus(false))
                {
                    CompactLicense cLicense = CompactLicense.GetInstance(_strProductId);
                    bReturn = cLicense.Expiration.Year < 9000; //valid period longer than 983 years = isn't evaluation anymore

                    // CheckFeature runs the full license check a second time. A license holding
                    // this feature string never counts as evaluating, whatever its expiration
                    // year.
                    if (CheckFeature("SACRED-RELIC-COFFEE-MUG"))
                    {
                        bReturn = false;
                    }
                }
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                // Only a CompactLicense payload triggers revocation and reporting; other
                // non-authentic objects are just swallowed.
                if (e.NotAuthentic is CompactLicense)
				{
					CompactLicense l = (CompactLicense)e.NotAuthentic;
					HandleManipulation(l, e);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return bReturn;
		}

		
		/// <summary>
		///     Is the user a superuser (credits, etc...)
		/// </summary>
		/// <returns></returns>
        public bool IsSuperUser()
		{
			bool bReturn = false;
			try
			{
				if (CheckLicenseStatus(false))
				{
					// True only when the license passes the check and its feature list contains
					// this exact feature string.
					bReturn = CompactLicense.GetInstance(_strProductId).HasFeature("SACRED-RELIC-COFFEE-MUG");
				}
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                if (e.NotAuthentic is CompactLicense)
				{
					CompactLicense l = (CompactLicense)e.NotAuthentic;
					HandleManipulation(l, e);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return bReturn;
		}

		
		/// <summary>
		///     Get the end of the evaluation period
		/// </summary>
		/// <returns></returns>
		public DateTime GetEvaluationPeriodEnd()
		{
			// DateTime.MinValue is the "unknown" result, returned when the check fails or throws.
			DateTime bReturn = DateTime.MinValue;
			try
			{
				if (CheckLicenseStatus(false))
				{
                    CompactLicense cLicense = CompactLicense.GetInstance(_strProductId);
                    bReturn = cLicense.Expiration;
				}
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                if (e.NotAuthentic is CompactLicense)
				{
					CompactLicense l = (CompactLicense)e.NotAuthentic;
					HandleManipulation(l, e);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return bReturn;
		}

		/// <summary>
		///     Chech for a single feature of the license
		/// </summary>
		/// <param name="strFeature">Requested feature</param>
		/// <param name="bShowErrorMessage">Shows a MessageBox if checking failed?</param>
		/// <returns></returns>
		public bool CheckFeature(string strFeature, bool bShowErrorMessage = false)
		{
			// Forwards to the params overload with a one-element array, so the failure message
			// names this feature.
			return CheckFeature(bShowErrorMessage, strFeature);
		}

		/// <summary>
		///     Chech for a single feature of the license
		/// </summary>
		/// <param name="bShowErrorMessage">Shows a MessageBox if checking failed?</param>
		/// <param name="arrFeatures">Requested features</param>
		/// <returns></returns>
		public bool CheckFeature(bool bShowErrorMessage, params string[] arrFeatures)
		{
			bool bSuccess = false;
			try
			{
				if (CheckLicenseStatus(bShowErrorMessage))
				{
					// HasFeature gets the whole array. The message below names only the first
					// element, whatever HasFeature decided about the rest.
					bSuccess = CompactLicense.GetInstance(_strProductId).HasFeature(arrFeatures);
				}
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                if (e.NotAuthentic is CompactLicense)
				{
					CompactLicense license = (CompactLicense)e.NotAuthentic;
					HandleManipulation(license, e);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

			// Two dialogs can appear: CheckLicenseStatus shows its own warning when the license
			// check fails, and then this one names the missing feature.
			if (!bSuccess && bShowErrorMessage)
			{
				TemplateMessageBox.ShowDialog(null, Resources.strWarning, string.Format(Resources.strLicenseFeatureRequired, arrFeatures[0]), SystemIcons.Warning, MessageBoxButtons.OK);
			}

			return bSuccess;
		}

		/// <summary>
		///     Check for a license feature
		/// </summary>
		/// <param name="strFeature">Feature to look for</param>
		/// <param name="state">State of license check</param>
		/// <returns></returns>
		public bool CheckFeature(string strFeature, out LicenseState state)
		{
			state = LicenseState.Invalid;
			try
			{
				// Uses the out overload, so the temporary license is ignored and the stored
				// license's Timestamp is rewritten even when the check fails.
				if (CheckLicenseStatus(out state))
				{
                    CompactLicense cLicense = CompactLicense.GetInstance(_strProductId);

                    if (!string.IsNullOrEmpty(cLicense.Features))
					{
						// Features is a space-separated string matched case-insensitively. For
						// example, Features "Export report" and strFeature "EXPORT" match the
						// first part.
						string[] parts = cLicense.Features.Split(' ');
						if (parts.Length > 0)
						{
							foreach (string part in parts)
							{
								if (strFeature.Equals(part, StringComparison.InvariantCultureIgnoreCase))
								{
									return true; //gefunden, aus der Funktion raus
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return false;
		}

		/// <summary>
		///     Let the loaded license be checked against the server
		/// </summary>
		/// <param name="state">State of license</param>
		/// <returns></returns>
		public bool CheckLicenseStatus(out LicenseState state)
		{
			state = LicenseState.Invalid;

			bool bReturn = false;
			CompactLicense cLicense = null;
			try
			{
                // The temporary license is not consulted in this overload.
                cLicense = CompactLicense.GetInstance(_strProductId);
				if (cLicense == null)
				{
					return false;
				}

				if (_strProductId != cLicense.Product)
				{
					return false;
				}

				// A fingerprint equal to "x" skips the hardware match altogether.
				if (cLicense.Fingerprint != "x")
				{
					// Five fingerprint variants are tried in turn, from
					// ValueWithoutMacVideoDiskBios to ValueWithMac. A match with any one of them
					// passes, and if none matches the method returns false with state Invalid.
					string strCurrentFingerprint = Fingerprint.ValueWithoutMacVideoDiskBios();
					if (cLicense.Fingerprint != strCurrentFingerprint)
					{
						strCurrentFingerprint = Fingerprint.ValueWithoutMacVideoDisk();
						if (cLicense.Fingerprint != strCurrentFingerprint)
						{
							strCurrentFingerprint = Fingerprint.ValueWithoutMacVideo();
							if (cLicense.Fingerprint != strCurrentFingerprint)
							{
								strCurrentFingerprint = Fingerprint.ValueWithoutMac();
								if (cLicense.Fingerprint != strCurrentFingerprint)
								{
									strCurrentFingerprint = Fingerprint.ValueWithMac();
									if (cLicense.Fingerprint != strCurrentFingerprint)
									{
										return false;
									}
								}
							}
						}
					}
				}

				// A Timestamp later than now means the clock is behind the last recorded check.
				// Both that case and passing the expiration give Expired, which is the only path
				// that sets that state.
				if (cLicense.Timestamp > DateTime.Now || DateTime.Now > cLicense.Expiration)
				{
					state = LicenseState.Expired;
					return false;
				}

				//License found, loaded and checked
				state = LicenseState.Valid;
				bReturn = true;
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			finally
			{
				if (cLicense != null)
				{
					// Runs on every exit after a license was loaded, including the failure
					// returns, so the stored Timestamp always moves to the current time.
					cLicense.Timestamp = DateTime.Now;
					cLicense.Save(_strProductId);
				}
			}
			return bReturn;
		}

		/// <summary>
		///     Let the loaded license be checked against the server
		/// </summary>
		/// <returns></returns>
        public bool CheckLicenseStatus(bool bShowErrorMessage = false)
		{
			bool bReturn = false;
			try
			{
				// A temporary license set through SetTemporaryLicense takes priority over the
				// stored one.
				CompactLicense cLicense = _licTemporary ?? CompactLicense.GetInstance(_strProductId);
				if (cLicense == null)
				{
					return bReturn;
				}

				if (_strProductId != cLicense.Product)
				{
					return bReturn;
				}

				DateTime now = DateTime.Now;
				// Defaults to now, so the file-time test below only matters when the file looks
				// dated into the future.
				DateTime licenseFileTime = now;
				if (File.Exists(cLicense.FileName))
				{
					FileInfo fiLicenseFile = new FileInfo(cLicense.FileName);

					// Takes the later of creation and last write time. If that lies more than 12
					// hours ahead of now, it replaces now for the expiration test. For example,
					// with now at 10:00 and a file time of 23:00 the gap is 13 hours, so 23:00 is
					// used. A file time of 21:00 (11 hours ahead) is ignored.
					DateTime lastFileAccess = fiLicenseFile.CreationTime > fiLicenseFile.LastWriteTime ? fiLicenseFile.CreationTime : fiLicenseFile.LastWriteTime;
					if (now < lastFileAccess)
					{
						TimeSpan tsTimeDifference = lastFileAccess - now;
						if (tsTimeDifference.TotalHours > 12f)
						{
							licenseFileTime = lastFileAccess;
						}
					}
				}

				if (cLicense.Fingerprint != "x" && cLicense != _licTemporary)
				{
					string strCurrentFingerprint = Fingerprint.ValueWithoutMacVideoDiskBios();
					if (cLicense.Fingerprint != strCurrentFingerprint)
					{
						strCurrentFingerprint = Fingerprint.ValueWithoutMacVideoDisk();
						if (cLicense.Fingerprint != strCurrentFingerprint)
						{
							strCurrentFingerprint = Fingerprint.ValueWithoutMacVideo();
							if (cLicense.Fingerprint != strCurrentFingerprint)
							{
								strCurrentFingerprint = Fingerprint.ValueWithoutMac();
								if (cLicense.Fingerprint != strCurrentFingerprint)
								{
									strCurrentFingerprint = Fingerprint.ValueWithMac();
									if (cLicense.Fingerprint != strCurrentFingerprint)
									{
										return false;
									}
								}
							}
						}
					}
				}

				// Fails when the stored Timestamp is after expiration or after now (clock set
				// back), when now is past expiration, or when the future file time from above is
				// past expiration.
				if (cLicense.Timestamp > cLicense.Expiration || now > cLicense.Expiration || licenseFileTime > cLicense.Expiration || cLicense.Timestamp > now)
				{
					return false;
				}

				if (cLicense != _licTemporary)
				{
					// The timestamp is saved only after all checks pass, unlike the out overload,
					// which saves it on every exit.
					cLicense.Timestamp = now;
					cLicense.Save(_strProductId);
				}

				//License loaded and found, OK
				bReturn = true;
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                // Same revoke-and-report sequence as HandleManipulation, written inline. Here a
                // reporting failure is not caught locally and falls to no handler of this try.
                CompactLicense l = e.NotAuthentic as CompactLicense;
				if (l != null)
				{
					int amount = l.Revoke(l.Product);
					CompactLicenseRequest r = new CompactLicenseRequest();
					r.Fingerprint = l.Fingerprint;
					r.Product = l.Product;
					r.Mail = Environment.UserName + "@" + Environment.MachineName + ".local";
					r.Command = "Manipulation detected, license revoked: " + amount + " -> " + e.GetType();
					CompactLicense lic;
					SendLicenseRequest(r, out lic);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			finally
			{
				// Sitting in finally, the warning also covers the early returns above, such as no
				// license, wrong product or a fingerprint mismatch.
				if (!bReturn && bShowErrorMessage)
				{
					TemplateMessageBox.ShowDialog(null, Resources.strWarning, Resources.strLicenseRequired, SystemIcons.Warning, MessageBoxButtons.OK);
				}
			}
			return bReturn;
		}

		/// <summary>
		///     Let the loaded license be checked against the server with extended checks
		/// </summary>
		/// <returns></returns>
        public bool CheckLicenseStatusEx(bool bShowErrorMessage = false)
		{
			bool bReturn = false;
			try
			{
				CompactLicense cLicense = _licTemporary ?? CompactLicense.GetInstance(_strProductId);
				if (cLicense == null)
				{
					return bReturn;
				}

				if (_strProductId != cLicense.Product)
				{
					return bReturn;
				}

				DateTime now = DateTime.Now;
				DateTime licenseFileTime = now;
				if (File.Exists(cLicense.FileName))
				{
					FileInfo fiLicenseFile = new FileInfo(cLicense.FileName);

					DateTime lastFileAccess = fiLicenseFile.CreationTime > fiLicenseFile.LastWriteTime ? fiLicenseFile.CreationTime : fiLicenseFile.LastWriteTime;
					if (now < lastFileAccess)
					{
						TimeSpan tsTimeDifference = lastFileAccess - now;
						if (tsTimeDifference.TotalHours > 12f)
						{
							licenseFileTime = lastFileAccess;
						}
					}
				}

				// Besides the fingerprint cascade, a license that matches only an older variant
				// (not ValueWithoutMacVideoDiskBios) triggers an online request to reissue it for
				// the newest fingerprint.
				if (cLicense.Fingerprint != "x" && cLicense != _licTemporary)
				{
					string strNewestFingerprint = Fingerprint.ValueWithoutMacVideoDiskBios();
					string strCurrentFingerprint = strNewestFingerprint;
					if (cLicense.Fingerprint != strCurrentFingerprint)
					{
						strCurrentFingerprint = Fingerprint.ValueWithoutMacVideoDisk();
						if (cLicense.Fingerprint != strCurrentFingerprint)
						{
							strCurrentFingerprint = Fingerprint.ValueWithoutMacVideo();
							if (cLicense.Fingerprint != strCurrentFingerprint)
							{
								strCurrentFingerprint = Fingerprint.ValueWithoutMac();
								if (cLicense.Fingerprint != strCurrentFingerprint)
								{
									strCurrentFingerprint = Fingerprint.ValueWithMac();
									if (cLicense.Fingerprint != strCurrentFingerprint)
									{
										return false;
									}
								}
							}
						}

						// Sent only after some older variant matched; with no match at all the
						// method has already returned false.
						CompactLicenseValidationRequest compactLicenseValidationRequest = new CompactLicenseValidationRequest();
						compactLicenseValidationRequest.Fingerprint = strNewestFingerprint;
						compactLicenseValidationRequest.Product = cLicense.Product;
						CompactLicense lic;
						if (SendValidationRequest(compactLicenseValidationRequest, out lic))
						{
							if (ProcessLicense(lic))
							{
								// ProcessLicense saved the reissued license, so it is loaded again
								// and now refreshed before the date tests run on the new copy.
								cLicense = _licTemporary ?? CompactLicense.GetInstance(_strProductId);
								now = DateTime.Now;
								TemplateMessageBox.ShowDialog(null, Resources.strLicensed + "\n" + Resources.strSuccess, Resources.strLicensingSuccessful, SystemIcons.Information, MessageBoxButtons.OK);
							}
						}
					}
				}

				// Same date rules as CheckLicenseStatus(bool), applied to the license as it stands
				// after any reissue.
				if (cLicense.Timestamp > cLicense.Expiration || now > cLicense.Expiration || licenseFileTime > cLicense.Expiration || cLicense.Timestamp > now)
				{
					return false;
				}

				if (cLicense != _licTemporary)
				{
					cLicense.Timestamp = now;
					cLicense.Save(_strProductId);
				}

				// Evaluation licenses without this feature string are revalidated online on every
				// call. CheckFeature runs the plain license check again first.
				if (cLicense.IsEvaluationLicense && !CheckFeature("SACRED-RELIC-TIME-PYRAMID", false))
				{
					CompactLicenseValidationRequest compactLicenseValidationRequest = new CompactLicenseValidationRequest();
					compactLicenseValidationRequest.Fingerprint = cLicense.Fingerprint;
					compactLicenseValidationRequest.Product = cLicense.Product;
					CompactLicense lic;
					// A reply that ProcessLicense rejects, including a null license, fails the
					// check. An unreachable service only shows a message, and the method still
					// goes on to return true.
					if (SendValidationRequest(compactLicenseValidationRequest, out lic))
					{
						if (!ProcessLicense(lic))
						{
							if (bShowErrorMessage)
							{
								TemplateMessageBox.ShowDialog(null, Resources.strWarning, Resources.strValidationFailed, SystemIcons.Warning, MessageBoxButtons.OK);
							}
							return false;
						}
					}
					else if (bShowErrorMessage)
					{
						TemplateMessageBox.ShowDialog(null, Resources.strWarning, Resources.strNoValidationPossible, SystemIcons.Warning, MessageBoxButtons.OK);
					}
				}

				//License loaded and found, OK
				bReturn = true;
			}
			catch (NotAuthenticException e)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();

                CompactLicense l = e.NotAuthentic as CompactLicense;
				if (l != null)
				{
					int amount = l.Revoke(l.Product);
					CompactLicenseRequest r = new CompactLicenseRequest();
					r.Fingerprint = l.Fingerprint;
					r.Product = l.Product;
					r.Mail = Environment.UserName + "@" + Environment.MachineName + ".local";
					r.Command = "Manipulation detected, license revoked: " + amount + " -> " + e.GetType();
					CompactLicense lic;
					SendLicenseRequest(r, out lic);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			finally
			{
				if (!bReturn && bShowErrorMessage)
				{
					TemplateMessageBox.ShowDialog(null, Resources.strWarning, Resources.strLicenseRequired, SystemIcons.Warning, MessageBoxButtons.OK);
				}
			}
			return bReturn;
		}

		/// <summary>
		///     Processes a license-object (installs, updates, removes...)
		/// </summary>
		/// <param name="lic"></param>
		/// <returns></returns>
		public bool ProcessLicense(CompactLicense lic)
		{
			try
			{
				// A null license returns false without a revoke. All later rejections call Revoke
				// with the client's product id.
				if (lic == null)
				{
					return false;
				}

				if (!string.IsNullOrEmpty(_strProductId))
				{
					if (_strProductId != lic.Product)
					{
						lic.Revoke(_strProductId);
						return false;
					}
				}
                else if (Assembly.Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly()) != lic.Product)
                {
                    lic.Revoke(_strProductId);
                    return false;
                }

				// Accepts "x" or any of the five fingerprint variants, the same set as the status
				// checks, tested here in a different order.
				if (lic.Fingerprint != "x" && lic.Fingerprint != Fingerprint.ValueWithMac() && lic.Fingerprint != Fingerprint.ValueWithoutMac())
				{
					if (lic.Fingerprint != Fingerprint.ValueWithoutMacVideo() && lic.Fingerprint != Fingerprint.ValueWithoutMacVideoDisk() && lic.Fingerprint != Fingerprint.ValueWithoutMacVideoDiskBios())
					{
						lic.Revoke(_strProductId);
						return false;
					}
				}

				DateTime now = DateTime.Now;

				DateTime licenseFileTime = now;
				if (File.Exists(lic.FileName))
				{
					FileInfo fiLicenseFile = new FileInfo(lic.FileName);

					DateTime lastFileAccess = fiLicenseFile.CreationTime > fiLicenseFile.LastWriteTime ? fiLicenseFile.CreationTime : fiLicenseFile.LastWriteTime;
					if (now < lastFileAccess)
					{
						TimeSpan tsTimeDifference = lastFileAccess - now;
						if (tsTimeDifference.TotalHours > 12f)
						{
							licenseFileTime = lastFileAccess;
						}
					}
				}

				// Unlike the status checks, a Timestamp later than now is not tested here; the
				// license is stamped with now below anyway.
				if (lic.Timestamp > lic.Expiration || now > lic.Expiration || licenseFileTime > lic.Expiration)
				{
					lic.Revoke(_strProductId);
					return false;
				}

				lic.Timestamp = now;
				// Saving under the client's product id is what makes later GetInstance calls
				// return this license.
				lic.Save(_strProductId);
				return true;
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return false;
		}

		/// <summary>
		///     Try to load a file, and process the deserialized license
		/// </summary>
		/// <param name="strFilename">FilePath</param>
		/// <returns></returns>
		public bool ProcessLicenseFile(string strFilename)
		{
			try
			{
				// The XmlAuthenticater built from the certificate resource both reads the file and
				// checks it. A file that does not exist returns false without an exception.
				XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Resources.strPrivateCertificate);
				if (File.Exists(strFilename))
				{
					CompactLicense license = (CompactLicense)xmlAuthenticater.LoadFile(strFilename, typeof(CompactLicense));
					return ProcessLicense(license);
				}
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return false;
		}

		/// <summary>
		///     Sends a validation Request to the LicenseService
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="license"></param>
		/// <returns></returns>
		public bool SendValidationRequest(CompactLicenseValidationRequest msg, out CompactLicense license)
		{
			license = null;

			try
			{
				// The request is built through the shared ProxySettings instance against the
				// configured default host.
				WebRequest request = ProxySettings.GetInstance().GetWebRequest(Resources.strDefaultHost + "/ValidateAndRenewLicense");
				((HttpWebRequest)request).SendChunked = false;
				request.Method = "POST";
				request.ContentType = "text/xml";
				using (Stream rs = request.GetRequestStream())
				{
					XmlSerializer serializer = new XmlSerializer(typeof(CompactLicenseValidationRequest));
					serializer.Serialize(rs, msg);
				}

				//Response
				WebResponse response = request.GetResponse();
				// Statuses 200, 204 and 400 count as an answer. Any other status returns false.
				if (((HttpWebResponse)response).StatusCode != HttpStatusCode.OK && ((HttpWebResponse)response).StatusCode != HttpStatusCode.NoContent && ((HttpWebResponse)response).StatusCode != HttpStatusCode.BadRequest)
				{
					return false;
				}

				try
				{
					Stream receiveStream = response.GetResponseStream();
					if (receiveStream != null)
					{
						using (receiveStream)
						{
							XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Resources.strPrivateCertificate);
							license = (CompactLicense)xmlAuthenticater.LoadFile(receiveStream, typeof(CompactLicense));
						}
					}
				}
				catch (Exception)
				{
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
				// True means the service answered, not that a license came back. An empty or
				// unreadable body leaves license null, so callers must check it, as ProcessLicense
				// does.
				return true;
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }
			return false;
		}

		/// <summary>
		///     Sends a licenserequest to the LicenseService
		/// </summary>
		/// <param name="msg">XMLDataObject</param>
		/// <param name="license"></param>
		/// <returns></returns>
		public bool SendLicenseRequest(CompactLicenseRequest msg, out CompactLicense license)
		{
			license = null;

			try
			{
				WebRequest request = ProxySettings.GetInstance().GetWebRequest(Resources.strDefaultHost + "/GetLicense");
				HttpWebRequest httpRequest = (HttpWebRequest)request;
				httpRequest.SendChunked = false;
				// The ten-second limit applies to the request to the service.
				httpRequest.Timeout = 10000; //ten seconds
				request.Method = "POST";
				request.ContentType = "text/xml";
				using (Stream rs = request.GetRequestStream())
				{
					XmlSerializer serializer = new XmlSerializer(typeof(CompactLicenseRequest));
					serializer.Serialize(rs, msg);
				}

				//Response
				WebResponse response = request.GetResponse();
				// A response that is not an HttpWebResponse skips the status test and goes
				// straight to reading the body.
				HttpWebResponse httpResponse = response as HttpWebResponse;
				if (httpResponse != null && httpResponse.StatusCode != HttpStatusCode.OK && httpResponse.StatusCode != HttpStatusCode.NoContent
				   && httpResponse.StatusCode != HttpStatusCode.BadRequest)
				{
					return false;
				}

				Stream receiveStream;
				try
				{
					receiveStream = response.GetResponseStream();
					if (receiveStream != null)
					{
						using (receiveStream)
						{
							using (MemoryStream buffer = new MemoryStream())
							{
								// The body is copied into memory and rewound to position 0, so
								// LoadFile reads a complete buffered copy from its start.
								CopyStream(receiveStream, buffer);
								buffer.Position = 0;

								XmlAuthenticater xmlAuthenticater = new XmlAuthenticater(Resources.strPrivateCertificate);
								license = (CompactLicense)xmlAuthenticater.LoadFile(buffer, typeof(CompactLicense));
							}
						}
					}
				}
				catch (Exception)
				{
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }
				// As in SendValidationRequest, true only means the exchange completed, and license
				// may still be null.
				return true;
			}
			catch (Exception)
			{
                if (Debugger.IsAttached)
                    Debugger.Break();
            }

			return false;
		}
	}
}
