/*
 * Keeps two Hashtables keyed by asset name: one of pending adds, whose value is a tray index, and
 * one of pending removes. An add and a remove for the same asset therefore cancel out rather than
 * both being kept. AddAsset and RemoveAsset each look in the opposite table first. A hit deletes
 * that entry and ends the call; a miss stores the name in the call's own table through the private
 * AddTo* helpers. Both tables are exposed through public properties, and the emptiness checks and
 * Clear methods let a caller inspect and reset them. Every method traces Enter and Exit, and all
 * but the constructor log and swallow exceptions, returning a fixed fallback where a result is
 * needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrintTab = IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    /// <summary>
    /// The idea behind this helper class is a couple of "many to one" practical asset update requirements:
    /// 
    /// (1) There could be a situation where  - while an Add of an asset is in progress - there is 
    ///     a Remove coming in for the same asset.  Until we bring up a Progress bar, it is quite possible
    ///     that the user could do such a sequence.  Our system wouldnt be robust enough to handle that
    ///     currently.  Trying to increase robustness here to get around that.
    ///     
    /// (2) Also on the other hand during an Add progress bar - user could do multiple adds before the orig
    ///     asset add gets completed.  This also happens now, and corrupts our system too.   Trying to 
    ///     increase robustness here as well.
    ///     
    /// (3) The idea is to accumulate Press, Remove coming in via queues (Add/Remove), to be acted upon
    ///     after the orig Add operation completes.
    /// </summary>
    public class AddRemoveAssetQueue
    {
        /// <summary>
        /// Passed as the class label on every trace record this class writes.
        /// </summary>
        private const string CLASSNAME = "AddRemoveAssetQueue";

        // Fields and Properties
        private Hashtable _AddQ;
        /// <summary>
        /// Key is the asset name and value is the boxed int tray index, -1 when none was given. The
        /// public setter can swap the table; if it is set to null, each later access throws
        /// NullReferenceException inside a try, so adds and lookups quietly do nothing and the
        /// emptiness checks return their fallbacks.
        /// </summary>
        public Hashtable AddQ
        {
            get { return _AddQ; }
            set { _AddQ = value; }
        }
        private Hashtable _RemoveQ;
        /// <summary>
        /// Key is the asset name; entries added through RemoveAsset always carry -1 as the value,
        /// because AddToRemoveQueue(string) is their only way in.
        /// </summary>
        public Hashtable RemoveQ
        {
            get { return _RemoveQ; }
            set { _RemoveQ = value; }
        }


        // Constructor
        public AddRemoveAssetQueue()
        {
            // Reused for each of the Enter, Exception and Exit trace strings in turn.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddRemoveAssetQueue Ctor");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddRemoveAssetQueue Ctor", msg);

                // Only this constructor creates the tables, so every member depends on it having
                // run or on a setter having supplied a table.
                _AddQ = new Hashtable();
                _RemoveQ = new Hashtable();
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddRemoveAssetQueue Ctor", msg);
                // Unlike every other method here, the constructor rethrows after tracing, so a
                // failed construction reaches the caller instead of leaving an object without
                // tables.
                throw ex;
            }
            finally
            {
                // The finally runs on the normal path and after the rethrow alike, so Exit is
                // traced either way.
                msg = string.Format("{0} exited", "AddRemoveAssetQueue Ctor");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddRemoveAssetQueue Ctor", msg);
            }
        }


        // AddAsset ...
        public void AddAsset(string assetName)
        {
            // -1 stands for no tray and is stored as the AddQ value; InAddQueue(int) treats any
            // negative index as not found, so assets added through this overload are never found
            // by tray.
            int trayIndex = -1;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddAsset ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddAsset ... assetName Only Signature", msg);

                // The full overload handles its own exceptions, so this catch is reached only by a
                // throw from a trace call, here or in that method's catch or finally.
                AddAsset(assetName, trayIndex);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddAsset ... assetName Only Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddAsset ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddAsset ... assetName Only Signature", msg);
            }
        }
        /// <summary>
        /// Cancels a pending remove or records a pending add. The return inside the try still runs
        /// the finally, so Exit is traced on both paths. A second add of a name already in AddQ
        /// reaches Hashtable.Add, whose ArgumentException is swallowed in AddToAddQueue, so the
        /// first tray index stays and the caller gets no signal.
        /// </summary>
        public void AddAsset(string assetName, int trayIndex)
        {
            bool AssetInRQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddAsset ... Full Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddAsset ... Full Signature", msg);

                // non-blocking add ...  short-circuit if found in the RemoveQ
                AssetInRQ = InRemoveQueue(assetName);
                // Example: RemoveAsset("b") earlier left RemoveQ as {b: -1}. AddAsset("b", 3)
                // finds "b" here, deletes it and returns, so neither table holds "b" and tray 3 is
                // dropped. A null name makes InRemoveQueue return false from its catch;
                // AddToAddQueue then throws on Length, catches it and stores nothing.
                if (AssetInRQ == true)
                {
                    RemoveFromRemoveQueue(assetName);
                    return;
                }

                // cant find the asset in the RemoveQ, so go ahead and queue this asset to the AddQ
                AddToAddQueue(assetName, trayIndex);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddAsset ... Full Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddAsset ... Full Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddAsset ... Full Signature", msg);
            }
        }


        // RemoveAsset ...
        public void RemoveAsset(string assetName)
        {
            // Holds the result of the AddQ lookup that decides between cancelling a pending add
            // and queuing a remove.
            bool AssetInAQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "RemoveAsset");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "RemoveAsset", msg);

                // non-blocking remove ...  short-circuit if found in the AddQ
                AssetInAQ = InAddQueue(assetName);
                // Example: AddAsset("a", 2) then RemoveAsset("a") finds "a" here and deletes it,
                // leaving RemoveQ untouched. A repeated RemoveAsset of a name not in AddQ reaches
                // RemoveQ.Add a second time; that ArgumentException is swallowed, so RemoveQ keeps
                // a single entry for the name.
                if (AssetInAQ == true)
                {
                    RemoveFromAddQueue(assetName);
                    return;
                }

                // cant find the asset in the AddQ, so go ahead and queue this asset to the RemoveQ
                AddToRemoveQueue(assetName);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "RemoveAsset", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "RemoveAsset");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "RemoveAsset", msg);
            }
        }


        // AddToAddQueue ...
        private void AddToAddQueue(string assetName)
        {
            // Passes -1 so the entry is stored with no tray, the same default the one-argument
            // AddAsset uses.
            int trayIndex = -1;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddToAddQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddToAddQueue ... assetName Only Signature", msg);

                AddToAddQueue(assetName, trayIndex);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddToAddQueue ... assetName Only Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddToAddQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddToAddQueue ... assetName Only Signature", msg);
            }
        }
        /// <summary>
        /// Apart from the public setter, this is the only place AddQ gains entries. It runs only
        /// after AddAsset has found no matching RemoveQ entry.
        /// </summary>
        private void AddToAddQueue(string assetName, int trayIndex)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddToAddQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddToAddQueue ... assetName Only Signature", msg);

                // An empty name is skipped, so AddQ never holds "". A null name throws here and
                // the catch below swallows it.
                if (assetName.Length > 0)
                {
                   // Hashtable.Add throws ArgumentException when the key already exists; the catch
                   // logs it and the earlier tray index is kept.
                   AddQ.Add(assetName, trayIndex);
                }
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddToAddQueue ... assetName Only Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddToAddQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddToAddQueue ... assetName Only Signature", msg);
            }
        }


        // AddToRemoveQueue ...
        private void AddToRemoveQueue(string assetName)
        {
            // This -1 is the only tray value RemoveAsset ever stores in RemoveQ.
            int trayIndex = -1;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddToRemoveQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddToRemoveQueue ... assetName Only Signature", msg);

                AddToRemoveQueue(assetName, trayIndex);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddToRemoveQueue ... assetName Only Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddToRemoveQueue ... assetName Only Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddToRemoveQueue ... assetName Only Signature", msg);
            }
        }
        /// <summary>
        /// Apart from the public setter, this is the only writer of RemoveQ. It is called only
        /// after RemoveAsset has found no matching AddQ entry.
        /// </summary>
        private void AddToRemoveQueue(string assetName, int trayIndex)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AddToRemoveQueue ... Full Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AddToRemoveQueue ... Full Signature", msg);

                // An empty name is never stored. A duplicate or null name throws inside the try,
                // and the catch swallows it, leaving RemoveQ unchanged.
                if (assetName.Length > 0)
                {
                    RemoveQ.Add(assetName, trayIndex);
                }
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AddToRemoveQueue ... Full Signature", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "AddToRemoveQueue ... Full Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AddToRemoveQueue ... Full Signature", msg);
            }
        }


        // ClearAddQueues
        public void ClearAddQueues()
        {
            // Empties AddQ only. Names still in RemoveQ stay there, so a later AddAsset of such a
            // name is still cancelled rather than queued.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ClearAddQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "ClearAddQueues", msg);

                AddQ.Clear();
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "ClearAddQueues", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "ClearAddQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "ClearAddQueues", msg);
            }
        }


        // ClearAllQueues
        public void ClearAllQueues()
        {
            // Clears AddQ before RemoveQ. If AddQ.Clear throws, for example because the table was
            // set to null, RemoveQ is left as it was.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ClearAllQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "ClearAllQueues", msg);

                AddQ.Clear();
                RemoveQ.Clear();
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "ClearAllQueues", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "ClearAllQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "ClearAllQueues", msg);
            }
        }


        // ClearRemoveQueues
        public void ClearRemoveQueues()
        {
            // Empties RemoveQ only. Pending adds stay, so a later RemoveAsset of one of them still
            // cancels it.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "ClearRemoveQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "ClearRemoveQueues", msg);

                RemoveQ.Clear();
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "ClearRemoveQueues", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "ClearRemoveQueues");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "ClearRemoveQueues", msg);
            }
        }


        // InAddQueue ...
        private bool InAddQueue(string assetName)
        {
            // Returns false for an empty name without a lookup. For a null name, Length throws and
            // the catch returns false, so RemoveAsset goes on to AddToRemoveQueue, which fails on
            // the same null.
            bool isInQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "InAddQueue ... assetName Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "InAddQueue ... assetName Signature", msg);

                if (assetName.Length < 1)
                {
                    return false;
                }

                // The default Hashtable comparer uses string equality, which is case-sensitive, so
                // "A.jpg" and "a.jpg" are different entries.
                isInQ = AddQ.ContainsKey(assetName);

                return isInQ;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "InAddQueue ... assetName Signature", msg);

                return false;
            }
            finally
            {
                msg = string.Format("{0} exited", "InAddQueue ... assetName Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "InAddQueue ... assetName Signature", msg);
            }
        }
        /// <summary>
        /// Checks whether any pending add carries the given tray index, by value rather than by
        /// key.
        /// </summary>
        private bool InAddQueue(int trayIndex)
        {
            bool isInQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "InAddQueue ... trayIndex Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "InAddQueue ... trayIndex Signature", msg);

                // Negative indexes are rejected before the scan. Entries stored with -1 can never
                // match, and neither can a caller's "no tray" value.
                if (trayIndex < 0)
                {
                    return false;
                }

                // ContainsValue walks every entry and compares with Equals, so the boxed int
                // argument matches a stored int of the same value. The cost grows with the size of
                // AddQ.
                isInQ = AddQ.ContainsValue(trayIndex);

                return isInQ;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "InAddQueue ... trayIndex Signature", msg);

                return false;
            }
            finally
            {
                msg = string.Format("{0} exited", "InAddQueue ... trayIndex Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "InAddQueue ... trayIndex Signature", msg);
            }
        }


        // InRemoveQueue ...
        private bool InRemoveQueue(string assetName)
        {
            // Mirrors InAddQueue(string) for RemoveQ. An empty name returns false directly, and a
            // null name returns false through the catch.
            bool isInQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "InRemoveQueue ... assetName Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "InRemoveQueue ... assetName Signature", msg);

                if (assetName.Length < 1)
                {
                    return false;
                }

                isInQ = RemoveQ.ContainsKey(assetName);

                return isInQ;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "InRemoveQueue ... assetName Signature", msg);

                return false;
            }
            finally
            {
                msg = string.Format("{0} exited", "InRemoveQueue ... assetName Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "InRemoveQueue ... assetName Signature", msg);
            }
        }
        /// <summary>
        /// Looks up RemoveQ by value. Entries stored through RemoveAsset all carry -1, so any
        /// non-negative index matches none of them.
        /// </summary>
        private bool InRemoveQueue(int trayIndex)
        {
            bool isInQ = false;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "InRemoveQueue ... trayIndex Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "InRemoveQueue ... trayIndex Signature", msg);

                // A negative index returns false before the scan, which also means the -1 values
                // RemoveAsset stores are never reported.
                if (trayIndex < 0)
                {
                    return false;
                }

                isInQ = RemoveQ.ContainsValue(trayIndex);

                return isInQ;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "InRemoveQueue ... trayIndex Signature", msg);

                return false;
            }
            finally
            {
                msg = string.Format("{0} exited", "InRemoveQueue ... trayIndex Signature");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "InRemoveQueue ... trayIndex Signature", msg);
            }
        }


        // AreBothQueuesEmpty
        public bool AreBothQueuesEmpty()
        {
            // Reports true only when neither table has entries. If reading either Count throws,
            // the catch returns false, so the caller treats the tables as not empty.
            int qLen_Add = 0;
            int qLen_Remove = 0;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "AreBothQueuesEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "AreBothQueuesEmpty", msg);

                qLen_Add = AddQ.Count;
                qLen_Remove = RemoveQ.Count;

                // Example: AddQ holds 0 entries and RemoveQ holds 1, so the second test fails and
                // the method returns false.
                if ((qLen_Add < 1) && (qLen_Remove < 1))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "AreBothQueuesEmpty", msg);

                return false;
            }
            finally
            {
                msg = string.Format("{0} exited", "AreBothQueuesEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "AreBothQueuesEmpty", msg);
            }
        }


        // IsAddQueueEmpty
        public bool IsAddQueueEmpty()
        {
            // Returns true when AddQ has no entries. If Count throws, the catch returns true, the
            // opposite fallback to AreBothQueuesEmpty.
            int qLen = 0;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "IsAddQueueEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "IsAddQueueEmpty", msg);

                qLen = AddQ.Count;

                if (qLen < 1)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "IsAddQueueEmpty", msg);

                // This fallback reports an inaccessible AddQ, such as a null table, as empty.
                return true;
            }
            finally
            {
                msg = string.Format("{0} exited", "IsAddQueueEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "IsAddQueueEmpty", msg);
            }
        }


        // IsRemoveQueueEmpty
        public bool IsRemoveQueueEmpty()
        {
            // Returns true when RemoveQ has no entries, and also when reading Count throws.
            int qLen = 0;
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "IsRemoveQueueEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "IsRemoveQueueEmpty", msg);

                qLen = RemoveQ.Count;

                if (qLen < 1)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "IsRemoveQueueEmpty", msg);

                return true;
            }
            finally
            {
                msg = string.Format("{0} exited", "IsRemoveQueueEmpty");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "IsRemoveQueueEmpty", msg);
            }
        }


        // RemoveFromAddQueue
        private void RemoveFromAddQueue(string assetName)
        {
            // RemoveAsset calls this only after InAddQueue has found the name, so the key is
            // present at that point.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "RemoveFromAddQueue");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "RemoveFromAddQueue", msg);

                // An empty name returns at once; a null name throws on Length and is swallowed by
                // the catch.
                if (assetName.Length < 1)
                {
                    return;
                }

                // Hashtable.Remove does nothing when the key is missing, so a repeat call leaves
                // AddQ unchanged without error.
                AddQ.Remove(assetName);

            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "RemoveFromAddQueue", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "RemoveFromAddQueue");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "RemoveFromAddQueue", msg);
            }
        }

        // RemoveFromRemoveQueue
        private void RemoveFromRemoveQueue(string assetName)
        {
            // Mirror of RemoveFromAddQueue for RemoveQ, called from AddAsset once InRemoveQueue
            // has found the name.
            string msg = string.Empty;
            try
            {
                msg = string.Format("{0} entered", "RemoveFromRemoveQueue");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Enter,
                    CLASSNAME, "RemoveFromRemoveQueue", msg);

                if (assetName.Length < 1)
                {
                    return;
                }

                // Deleting the entry is what cancels the earlier remove; AddAsset then returns
                // without touching AddQ.
                RemoveQ.Remove(assetName);
            }
            catch (Exception ex)
            {
                msg = string.Format("***** EXCEPTION *****\n{0}", ex.Message);
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exception, CLASSNAME,
                    "RemoveFromRemoveQueue", msg);
            }
            finally
            {
                msg = string.Format("{0} exited", "RemoveFromRemoveQueue");
                BasePrintComponentTrace.TraceMsg(PrintTab.Tracing.GetTrace().Exit,
                    CLASSNAME, "RemoveFromRemoveQueue", msg);
            }
        }
    }
}
