/*
 * Defines the web service operations as a disposable contract in which every parameter and return
 * value is a string, so amounts, dates and flags travel as text. Every operation except
 * connect2Garvenex takes a securekey instead of a username and password.
 * releaseConnectionWithGarvenex takes only cid and securekey.
 */
using System;

namespace MercatorGarvenex
{
    public interface IGarvenex : IDisposable
    {
        string connect2Garvenex(string cid, string username, string password, string sha1);
        string getEANRanges(string cid, string securekey, string sha1);
        string getMemberID(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1);
        string getRules(string cid, string securekey, string username, string memberid, string sha1);
        /// <summary>
        /// In this method and the two after it, groupid comes after sha1, unlike the other
        /// parameters. Implementations must keep this position order.
        /// </summary>
        string getTotalWithFidelity(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid);
        string confirmAndValidTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid);
        string dropTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid);
        string releaseConnectionWithGarvenex(string cid, string securekey);
    }
}
