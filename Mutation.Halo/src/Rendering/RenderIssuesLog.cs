/*
 * Keeps a process-wide list of render issues guarded by a reader-writer lock. Reports, removals
 * and clears take the write lock. GetRenderingIssues takes the read lock and returns an array
 * copy, so callers can iterate without holding the lock.
 */
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Tags;
using System.Collections.Generic;
using System.Threading;

namespace Mutation.Halo.Rendering
{
    public static class RenderIssuesLog
    {
        private static ReaderWriterLockSlim listLock = new ReaderWriterLockSlim();

        private static List<RenderIssueDetails> renderingIssues = new List<RenderIssueDetails>();

        public static int IssueCount
        {
            get { return renderingIssues.Count; }
        }

        public static RenderIssueDetails[] GetRenderingIssues()
        {
            listLock.EnterReadLock();
            // The copy is a snapshot, so issues reported later do not appear in the returned
            // array.
            var issueClone = renderingIssues.ToArray();
            listLock.ExitReadLock();
            return issueClone;
        }

        public static void ReportIssue(RenderIssueDetails issue)
        {
            listLock.EnterWriteLock();
            renderingIssues.Add(issue);
            listLock.ExitWriteLock();
        }

        public static bool RemoveIssue(RenderIssueDetails issue)
        {
            listLock.EnterWriteLock();
            // Removes only the first matching entry, and returns false if the issue is not in the
            // list.
            var result = renderingIssues.Remove(issue);
            listLock.ExitWriteLock();
            return result;
        }

        public static void ClearIssueLog()
        {
            listLock.EnterWriteLock();
            renderingIssues.Clear();
            listLock.ExitWriteLock();
        }
    }
}
