// Stand-in for the Google Analytics plug-in: no analytics server can be had, so each hit is kept
// in order in hits, and printed.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public List<string> hits = new List<string>();

	public void LogScreen(string title)
	{
		Log("Screen " + title);
	}

	public void LogTransaction(TransactionHitBuilder builder)
	{
		Log("Transaction " + builder.GetTransactionID());
	}

	void Log(string hit)
	{
		hits.Add(hit);
		Debug.Log("Analytics: " + hit);
	}
}

public class TransactionHitBuilder
{
	string m_transactionID;

	public TransactionHitBuilder SetTransactionID(string transactionID)
	{
		m_transactionID = transactionID;
		return this;
	}

	public string GetTransactionID()
	{
		return m_transactionID;
	}
}
