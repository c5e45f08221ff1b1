/*
 * Provides static, process-wide hook points: events carrying a BlackpointEventArgs that outside
 * code subscribes to and that callers fire through the matching Raise method. Each Raise method
 * first asks EventsAreValid, which reads the ENABLE_CUSTOM_EVENT_LOGGING company setting, and
 * returns before any subscriber runs when that setting is false. Otherwise it copies the event's
 * delegate to a local, stops if nobody subscribed, and invokes every subscriber with a null sender
 * and a new wrapper around the passed object. Names come in Pre/Post pairs, but nothing here ties
 * a Post raise to an earlier Pre raise; callers choose the order.
 */
using static LANROTROBlackpointGeneral.Definitions;
using VelnoVex.Settings;
using System;

namespace VelnoVex.Events
{
    public static class BlackpointCustomEvents
    {
        /// <summary>
        /// Sixteen events named for order tasks, drawing and model solving, collecting selected,
        /// model and item data, rollout and error logging. Because they are static, a subscription
        /// lasts for the whole process until it is removed with -=, and the subscriber's target
        /// object stays reachable for as long as it is attached.
        /// </summary>
        public static event EventHandler<BlackpointEventArgs> PreOrderTaskEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostOrderTaskEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveDrawingEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveDrawingEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveModelEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveModelEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreCollectSelectedEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostCollectSelectedEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreCollectModelEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostCollectModelEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreCollectItemEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostCollectItemEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreRolloutEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostRolloutEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreErrorLogEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostErrorLogEventHandler;

        /// <summary>
        /// Sixteen more events, one Pre/Post pair for each option kind (box, simple, style,
        /// parameter, layer, external, batch, slab edge), using the same args type and the same
        /// gating as the events above.
        /// </summary>
        public static event EventHandler<BlackpointEventArgs> PreSolveBoxOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveBoxOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveSimpleOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveSimpleOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveStyleOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveStyleOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveParameterOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveParameterOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveLayerOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveLayerOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveExternalOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveExternalOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveBatchOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveBatchOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PreSolveSlabEdgeOptionEventHandler;
        public static event EventHandler<BlackpointEventArgs> PostSolveSlabEdgeOptionEventHandler;

        /// <summary>
        /// Has an empty body, so calling it changes nothing. The events need no setup, because
        /// static event fields start out null and every Raise method already treats null as no
        /// subscribers.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Returns the ENABLE_CUSTOM_EVENT_LOGGING company setting read as a bool. The setting is
        /// queried on every raise and not stored in this class, so each Raise method follows
        /// whatever GeneralSettings returns at the moment of that call. If the lookup throws, the
        /// exception reaches the Raise method's caller before any subscriber runs.
        /// </summary>
        private static bool EventsAreValid()
        {
            bool rValue = false;

            rValue = GeneralSettings.GetCompanySettingValue<bool>(CompanySettingsKey.ENABLE_CUSTOM_EVENT_LOGGING);
            if (!rValue) return false;

            return true;
        }

        /// <summary>
        /// Template for every Raise method below: gate on the company setting, snapshot the
        /// delegate, then invoke. eventObject is passed through unchanged and may be null. Nothing
        /// checks its type, so subscribers must cast BlackpointEventArgs.Obj to whatever the caller
        /// sent.
        /// </summary>
        public static void RaisePreOrderTaskEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            // Copying the delegate to a local means that a subscriber removed on another thread
            // between the null test and the call cannot cause a null dereference. The local keeps
            // the subscriber list as it was at this line.
            EventHandler<BlackpointEventArgs> handler = PreOrderTaskEventHandler;

            // With no subscribers the delegate is null, so the method returns without allocating
            // event args.
            if (handler != null)
            {
                // The sender is null because a static class has no instance. All subscribers share
                // one args object and run in subscription order, so a change one of them makes to
                // Obj is seen by the next. An exception from any subscriber stops the remaining
                // ones and propagates to the caller.
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Same gate, snapshot and invoke steps as RaisePreOrderTaskEventHandler, aimed at
        /// PostOrderTaskEventHandler subscribers.
        /// </summary>
        public static void RaisePostOrderTaskEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostOrderTaskEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveDrawingEventHandler, and returns silently when the setting is off or
        /// nobody is subscribed.
        /// </summary>
        public static void RaisePreSolveDrawingEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveDrawingEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveDrawingEventHandler with a fresh args object on each call, so subscribers
        /// never see the Obj from a previous raise.
        /// </summary>
        public static void RaisePostSolveDrawingEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveDrawingEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveModelEventHandler. The setting is read again here, so two raises in a row
        /// can have different outcomes.
        /// </summary>
        public static void RaisePreSolveModelEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveModelEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveModelEventHandler using the same pattern; exceptions from subscribers
        /// reach the caller.
        /// </summary>
        public static void RaisePostSolveModelEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveModelEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreCollectSelectedEventHandler, wrapping eventObject exactly as given, null
        /// included.
        /// </summary>
        public static void RaisePreCollectSelectedEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreCollectSelectedEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostCollectSelectedEventHandler following the same gate, snapshot and invoke
        /// steps.
        /// </summary>
        public static void RaisePostCollectSelectedEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostCollectSelectedEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreCollectModelEventHandler. Subscribers run synchronously on the calling thread
        /// before this method returns.
        /// </summary>
        public static void RaisePreCollectModelEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreCollectModelEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostCollectModelEventHandler. The method returns void, and nothing here reads back
        /// any change a subscriber makes to Obj.
        /// </summary>
        public static void RaisePostCollectModelEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostCollectModelEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreCollectItemEventHandler with the same checks as the other Raise methods.
        /// </summary>
        public static void RaisePreCollectItemEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreCollectItemEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostCollectItemEventHandler; as in every Raise method, the sender is null.
        /// </summary>
        public static void RaisePostCollectItemEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostCollectItemEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreRolloutEventHandler after the company-setting gate.
        /// </summary>
        public static void RaisePreRolloutEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreRolloutEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostRolloutEventHandler. When the setting is off, attached subscribers are still
        /// skipped.
        /// </summary>
        public static void RaisePostRolloutEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostRolloutEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreErrorLogEventHandler. Like the rest, it is skipped entirely unless the company
        /// setting is true.
        /// </summary>
        public static void RaisePreErrorLogEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreErrorLogEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostErrorLogEventHandler with the same snapshot-and-invoke pattern.
        /// </summary>
        public static void RaisePostErrorLogEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostErrorLogEventHandler;

            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// First of the option-kind Raise methods. Each one mirrors RaisePreOrderTaskEventHandler;
        /// this one serves PreSolveBoxOptionEventHandler.
        /// </summary>
        public static void RaisePreSolveBoxOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveBoxOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveBoxOptionEventHandler with the same gate and null check.
        /// </summary>
        public static void RaisePostSolveBoxOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveBoxOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveSimpleOptionEventHandler, and returns without effect when nobody is
        /// subscribed.
        /// </summary>
        public static void RaisePreSolveSimpleOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveSimpleOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveSimpleOptionEventHandler under the same company-setting gate.
        /// </summary>
        public static void RaisePostSolveSimpleOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveSimpleOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveStyleOptionEventHandler; eventObject reaches subscribers through Obj
        /// unchanged.
        /// </summary>
        public static void RaisePreSolveStyleOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveStyleOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveStyleOptionEventHandler with a new BlackpointEventArgs for each raise.
        /// </summary>
        public static void RaisePostSolveStyleOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveStyleOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveParameterOptionEventHandler; subscribers run in the order they were
        /// attached.
        /// </summary>
        public static void RaisePreSolveParameterOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveParameterOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveParameterOptionEventHandler using the shared pattern.
        /// </summary>
        public static void RaisePostSolveParameterOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveParameterOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveLayerOptionEventHandler. The setting lookup happens before the delegate is
        /// read.
        /// </summary>
        public static void RaisePreSolveLayerOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveLayerOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveLayerOptionEventHandler under the same gate.
        /// </summary>
        public static void RaisePostSolveLayerOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveLayerOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveExternalOptionEventHandler. A subscriber that throws stops any later
        /// subscribers for this raise.
        /// </summary>
        public static void RaisePreSolveExternalOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveExternalOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveExternalOptionEventHandler with the same steps.
        /// </summary>
        public static void RaisePostSolveExternalOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveExternalOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveBatchOptionEventHandler. The sender is null, so subscribers cannot tell
        /// raises apart by sender.
        /// </summary>
        public static void RaisePreSolveBatchOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveBatchOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveBatchOptionEventHandler under the same gate and null check.
        /// </summary>
        public static void RaisePostSolveBatchOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveBatchOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PreSolveSlabEdgeOptionEventHandler following the same pattern.
        /// </summary>
        public static void RaisePreSolveSlabEdgeOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PreSolveSlabEdgeOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

        /// <summary>
        /// Fires PostSolveSlabEdgeOptionEventHandler, the last of the sixteen option-kind raises.
        /// </summary>
        public static void RaisePostSolveSlabEdgeOptionEventHandler(Object eventObject)
        {
            if (!EventsAreValid()) return;
            EventHandler<BlackpointEventArgs> handler = PostSolveSlabEdgeOptionEventHandler;
            if (handler != null)
            {
                handler(null, new BlackpointEventArgs(eventObject));
            }
        }

    }   // class
}   // namespace
