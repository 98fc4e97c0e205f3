/*
 * Maps an event category to a predicate over event ids, so callers can keep only the ids that
 * belong to that category. EventTypes.TypeIds applies the predicate to the ids in its event
 * definition table. Each handled category gets a new delegate that tests equality against one
 * fixed id; Computer accepts any of four ids.
 */
using System;

using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.AC.EventViewer
{
    internal static class EventIdMappingFactory
    {
        /// <summary>
        /// Any category without a case here gets null, and TypeIds then treats it as having no
        /// filter and returns every known id.
        /// </summary>
        internal static Func<int, bool> GetEventIds(EventCategoryType category)
        {
            switch (category)
            {
                case EventCategoryType.Computer:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            // For example, 9004 passes and 9001 does not; an id that matches no
                            // category's predicate is dropped by every filter.
                            return x.Equals(9000) || x.Equals(9017) || x.Equals(9004) || x.Equals(9005);
                        });
                    }
                case EventCategoryType.Database:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            return x.Equals(9007);
                        });
                    }

                case EventCategoryType.Dlls:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            return x.Equals(9018);
                        });
                    }

                case EventCategoryType.TrustedFiles:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            return x.Equals(9015);
                        });
                    }

                case EventCategoryType.PendingFiles:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            return x.Equals(9023);
                        });
                    }
                case EventCategoryType.Move:
                    {
                        return new Func<int, bool>(delegate(int x)
                        {
                            return x.Equals(9030);
                        });
                    }

                case EventCategoryType.Ignored:
                    {
                        return x => x.Equals(9024);
                    }
            }

            return null;
        }
    }
}
