/*
 * Option lists for sign-in, post audience and share dialog mode, each numbered from zero by
 * declaration position.
 */
using UnityEngine;

namespace Prime31
{
	public enum FacebookSessionLoginBehavior
	{
		SSO_ONLY,
		SSO_WITH_FALLBACK,
		SUPPRESS_SSO,
	}
	
	public enum FacebookSessionDefaultAudience
	{
		None,
		OnlyMe,
		Friends,
		Everyone
	}
	
	public enum FacebookShareDialogMode
	{
		Automatic,
		Native,
		ShareSheet,
		Browser,
		Web,
		FeedBrowser,
		FeedWeb
	}
}
