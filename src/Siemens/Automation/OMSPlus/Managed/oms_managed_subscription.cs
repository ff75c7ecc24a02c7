/*
 * Managed wrappers for subscriptions over native objects. Subscription keeps its wrapper in the
 * base m_obj_ptr, reached through WrapperSubscription, and forwards settings, attribute-reference
 * management and credit flow control to it, turning long results into Error values.
 * SubscriptionReferenceIterator walks a subscription's attribute references and caches one
 * SubscriptionAttributeReference for Current until the iterator moves, is cleaned up or is
 * disposed. SubscriptionAttributeReference reads one reference's handle, ids, address and value.
 * Native arrays and objects returned through pointers are copied into managed form and then
 * released through the wrapper.
 */
using System;
using System.Runtime.InteropServices;
using OMSp_managed_linux.OMSpWrapper;

namespace Siemens.Automation.OMSPlus.Managed
{
  [Serializable]
  public class Subscription:Object
  {
      //members
      public enum CreditRenewalCmd { Pause, Resume  }

      /// <summary>
      /// The wrapper receives this delegate as the native-side callback in SetDisabledRemoteCB.
      /// Holding it in a field keeps it reachable for as long as the Subscription lives.
      /// </summary>
      private OMSp_managed_linux.OMSpWrapper.ClientSession.SetVariableRemoteCBHandler m_SetDisabledRemoteCBHandler;
      /// <summary>
      /// The base is given a null wrapper, and m_obj_ptr is then set to a new wrapper Subscription.
      /// </summary>
      public Subscription():base((OMSp_managed_linux.OMSpWrapper.Object)null)
      {
          m_obj_ptr = new OMSp_managed_linux.OMSpWrapper.Subscription();          
          m_SetDisabledRemoteCBHandler = new OMSp_managed_linux.OMSpWrapper.ClientSession.SetVariableRemoteCBHandler(this.SetDisabledRemoteCBHandler);
      }
    
      /// <summary>
      /// A null object, or one without a wrapper, returns ClassNotAllowed before the base SetObject
      /// runs.
      /// </summary>
      public override Error SetObject(Object obj)
      {
          if (obj == null || obj.UnmanagedObject==null)
          {
              return Error.OmsSetOmsError (ErrorCode.ClassNotAllowed, GenericErrorCode.ClassNotAllowed, "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_subscription.cs", 28);
          }

          return base.SetObject(obj);
      }
      internal Subscription(OMSp_managed_linux.OMSpWrapper.Subscription subscr):base(subscr)
      {
          m_SetDisabledRemoteCBHandler = new OMSp_managed_linux.OMSpWrapper.ClientSession.SetVariableRemoteCBHandler(this.SetDisabledRemoteCBHandler);
      }
      /// <summary>
      /// Casts the base m_obj_ptr to the wrapper Subscription type that both constructors store
      /// there.
      /// </summary>
      internal OMSp_managed_linux.OMSpWrapper.Subscription WrapperSubscription
      {
          get
          {
              return (OMSp_managed_linux.OMSpWrapper.Subscription )m_obj_ptr;
          }
      }
      public bool Active
      {
          get
          {
              return WrapperSubscription.Active;
          }
      }
      public UInt16 MissedSendings
      {
          get
          {
              return WrapperSubscription.MissedSendings;
          }
      }
      public Timestamp TimestampLastNotify
      {
          get
          {
              return new Timestamp(WrapperSubscription.TimestampLastNotify);
          }
      }
      public SubscriptionRouteMode RouteMode
      {
          get
          {
              // Converted by a plain cast, so the two enums must share their numeric values.
              return (SubscriptionRouteMode)WrapperSubscription.RouteMode;
          }
      }
      public UInt16 SubsystemError
      {
          get 
          {
              return WrapperSubscription.SubsystemError;
          }
      }
      public Error SetCycleTime(UInt32 cycle_time)
      {
          return new Error (WrapperSubscription.SetCycleTime(cycle_time));
      }
      public Error GetCycleTime(ref UInt32 cycle_time)
      {
          return new Error(WrapperSubscription.GetCycleTime(ref cycle_time));
      }

      public bool Disabled
      {
          set
          {
              WrapperSubscription.SetDisabled(value);
          }
      }

      public Error SetDisabledRemote(bool disabled)
      {
          return new Error(WrapperSubscription.SetDisabledRemote(disabled));
      }
      /// <summary>
      /// A null delegate returns AsyncButCallbackInterfaceNotFound. The user delegate goes to the
      /// wrapper as a function pointer together with m_SetDisabledRemoteCBHandler. When the wrapper
      /// calls that handler, the pointer comes back and is turned into a delegate again. Only the
      /// pointer is held, so the caller must keep set_var_rem_del reachable until the callback
      /// arrives.
      /// </summary>
      public Error SetDisabledRemoteCB(bool disabled, ClientSession.SetVariableRemoteCBHandler set_var_rem_del)
      {
          if (set_var_rem_del == null)
          {
              return Error.OmsSetOmsError(ErrorCode.AsyncButCallbackInterfaceNotFound,
                                                     GenericErrorCode.InvalidArgumentValue,
                                                     "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_subscription.cs", 113);
          }
          IntPtr ptr = Marshal.GetFunctionPointerForDelegate(set_var_rem_del);
          return new Error(WrapperSubscription.SetDisabledRemoteCB(disabled,m_SetDisabledRemoteCBHandler,ptr));
      }

      /// <summary>
      /// The subscription fills the wrapper iterator, and the returned managed iterator then owns
      /// it and disposes it.
      /// </summary>
      public SubscriptionReferenceIterator getAttributeReferenceIterator()
      {
          OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator iter = new OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator();
          WrapperSubscription.GetAttributeReferenceIterator(iter);
          return new SubscriptionReferenceIterator(iter);
      }
      /// <summary>
      /// Each overload fills a missing userID or crc with zero, and all of them end in the
      /// seven-argument form.
      /// </summary>
      public Error AddAttributeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID,Aid targetAID,Rid containerRID,Byte triggerAndTransmitMode)
      {
          return AddAttributeReference(ref subscriptionReferenceHandle, targetRID, targetAID, containerRID, triggerAndTransmitMode, (ulong)0, 0);
      }
      public Error AddAttributeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID,Aid targetAID,Rid containerRID,Byte triggerAndTransmitMode, UInt64 userID)
      {
          return AddAttributeReference(ref subscriptionReferenceHandle, targetRID, targetAID, containerRID, triggerAndTransmitMode, userID, 0);
      }
      public Error AddAttributeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID,Aid targetAID,Rid containerRID,Byte triggerAndTransmitMode, UInt32 crc)
      {
          return AddAttributeReference(ref subscriptionReferenceHandle, targetRID, targetAID, containerRID, triggerAndTransmitMode, (ulong)0 , crc);
      }
      /// <summary>
      /// Rid and Aid are unwrapped to their raw values, and the handle is passed to the wrapper by
      /// reference.
      /// </summary>
      public Error AddAttributeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID,Aid targetAID,Rid containerRID,Byte triggerAndTransmitMode, UInt64 userID, UInt32 crc)
      {
          return new Error(WrapperSubscription.AddAttributeReference(
                  ref subscriptionReferenceHandle,
                  targetRID.RID,
                  targetAID.AID,
                  containerRID.RID,
                  triggerAndTransmitMode, 
                  userID,
                  crc ));
      }
      /// <summary>
      /// Uses the same zero defaults as AddAttributeReference, with a target address array in place
      /// of an Aid.
      /// </summary>
      public Error AddAttributeSubrangeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID, UInt32[] targetAddress,Rid containerRID,Byte triggerAndTransmitMode)
      {
          return AddAttributeSubrangeReference(ref subscriptionReferenceHandle,
              targetRID, 
              targetAddress, 
              containerRID,
              triggerAndTransmitMode, 
              (ulong)0, 
              0);
      }
      public Error AddAttributeSubrangeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID, UInt32[] targetAddress,Rid containerRID,Byte triggerAndTransmitMode, UInt64 userID)
      {
          return AddAttributeSubrangeReference(ref subscriptionReferenceHandle,
              targetRID, 
              targetAddress, 
              containerRID,
              triggerAndTransmitMode, 
              userID, 
              0);
      }
      public Error AddAttributeSubrangeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID, UInt32[] targetAddress,Rid containerRID,Byte triggerAndTransmitMode, UInt32 crc)
      {
          return AddAttributeSubrangeReference(ref subscriptionReferenceHandle,
              targetRID, 
              targetAddress, 
              containerRID,
              triggerAndTransmitMode, 
              (ulong)0, 
              crc);
      }
      public Error AddAttributeSubrangeReference(ref UInt32 subscriptionReferenceHandle, Rid targetRID, UInt32[] targetAddress,Rid containerRID,Byte triggerAndTransmitMode, UInt64 userID, UInt32 crc)
      {
          // An empty address is rejected just like a null one, so the wrapper always receives at
          // least one element together with its count.
          if ( targetAddress == null || targetAddress.Length ==0)
          {
              return Error.OmsSetOmsError (ErrorCode.InvalidArgumentValue,
                                                    GenericErrorCode.InvalidArgumentValue, 
                                                    "D:\\2427\\19371\\Sources\\_SrcComponents\\OMSP\\omsp\\oms\\source\\OMSp_managed_linux\\src\\oms_managed_subscription.cs", 165);
          }
          return new Error(WrapperSubscription.AddAttributeSubrangeReference(
                  ref subscriptionReferenceHandle,
                  targetRID.RID,
                  targetAddress, 
                  (uint)targetAddress.Length,
                  containerRID.RID,
                  triggerAndTransmitMode,
                  userID,
                  crc ));
      }
      /// <summary>
      /// Results go into locals first, so a failure leaves every ref parameter unchanged. On
      /// success a non-null native address array of nr elements is copied into a new managed array
      /// and released, and the other outputs are written after that. For example, nr 3 over native
      /// {1,4,2} gives targetAddress [1,4,2].
      /// </summary>
      public unsafe Error GetAttributeSubrangeReference(UInt32 subscriptionReferenceHandle,
                                                 ref Rid targetRID, 
                                                 ref UInt32[] targetAddress, 
                                                 ref Rid containerRID, 
                                                 ref Byte triggerAndTransmitMode, 
                                                 ref UInt64 userID, 
                                                 ref UInt32 crc )
      {
          UInt32 tRid = 0, cRid = 0, re_crc = 0;
          byte trm = 0; 
          UInt64 user = 0;
          UInt32 nr = 0;
          // Receives the address of an array allocated on the native side.
          UInt32* re_tAddr = null;
          long er = WrapperSubscription.GetAttributeSubrangeReference(
              subscriptionReferenceHandle,
              ref tRid,
              &re_tAddr,
              ref nr,
              ref cRid,
              &trm,
              ref user,
              ref re_crc);
          Error e = new Error(er);
          if (e.Failed)
          {
              return e;
          }
          if ((IntPtr)re_tAddr != IntPtr.Zero)
          {
            targetAddress = new UInt32[nr];
          }
          for (int i = 0;i < nr;i++) targetAddress[i] = re_tAddr[i];
        
          // Frees the native array after the copy, so re_tAddr must not be read after this call.
          OMSp_managed_linux.OMSpWrapper.Subscription.ReleaseTargetAddress((IntPtr)re_tAddr);        
        
          targetRID = new Rid(tRid);
          containerRID = new Rid(cRid);
          triggerAndTransmitMode = trm;
          userID = user;
          crc = re_crc;
          return e;
      }
      public Error DeleteReference( UInt32 subscriptionReferenceHandle)
      {
          return new Error (WrapperSubscription.DeleteReference(subscriptionReferenceHandle));
      }
      public void SetFlowControl(Int16 minCredits, Int16 maxCredits)
      {
          WrapperSubscription.SetFlowControl (minCredits, maxCredits);
      }
      public Error TransmitAttribute(UInt32 handle)
      {
          return new Error(WrapperSubscription.TransmitAttribute (handle));
      }
      /// <summary>
      /// Pause is sent as 0 and Resume as 1, which are the enum's default values cast to byte.
      /// </summary>
      public Error ControlCreditRenewal(CreditRenewalCmd cmd )
      {
          return new Error (WrapperSubscription.ControlCreditRenewal((byte)cmd ));
      }
      /// <summary>
      /// creditBalanceAfterChange is set to zero first, so it has a defined value on failure. It
      /// takes the wrapper's balance only on success.
      /// </summary>
      public unsafe Error AddCredit(byte newCredit, out byte creditBalanceAfterChange)
      {
          creditBalanceAfterChange=0;        
          byte cba = 0;
          
          long er = WrapperSubscription.AddCredit(newCredit,&cba);        
          
          Error e = new Error(er);
          if (e.Succeeded)
          {
             creditBalanceAfterChange = cba;
          }
          return e;
      }
      /// <summary>
      /// Callback run from the native side. It wraps the raw callback data in ServiceCBData,
      /// rebuilds the user's delegate from the pointer that SetDisabledRemoteCB passed, and calls
      /// it with rid and aid wrapped as Rid and Aid.
      /// </summary>
      private void SetDisabledRemoteCBHandler(IntPtr callbackData, 
                                              UInt32 rid, 
                                              UInt32 aid,
                                              IntPtr user_delegate)
      {
          ServiceCBData sd = new ServiceCBData(callbackData);
          ClientSession.SetVariableRemoteCBHandler d = (ClientSession.SetVariableRemoteCBHandler)
              Marshal.GetDelegateForFunctionPointer(user_delegate, typeof(ClientSession.SetVariableRemoteCBHandler));
          d(sd, new Rid(rid), new Aid(aid));
      }
      public Error UnlinkReceivedObjects(ref Siemens.Automation.OMSPlus.Managed.Object[] objectList, ref ushort storedObjectCount)
      {
          return UnlinkReceivedObjectsHelper(ref objectList, ref storedObjectCount);
      }
      /// <summary>
      /// On success obj points to an array of count native object pointers. Each turn builds a
      /// wrapper Object from the pointed-to data, deletes that native object, and wraps the wrapper
      /// in a managed Object. With count 2, obj[0] and then obj[1] are read. A count of zero gives
      /// an empty array, and a failure leaves objects unchanged.
      /// </summary>
      private unsafe Error UnlinkReceivedObjectsHelper(ref Siemens.Automation.OMSPlus.Managed.Object[] objects, ref ushort count)
      {
          void *obj= null;
          long er = WrapperSubscription.UnlinkReceivedObjects(&obj, ref count);
          Error e = new Error(er);
          if (e.Failed)
          {
              return e;
          }
          if (count==0) 
          {
              objects = new Siemens.Automation.OMSPlus.Managed.Object[0];  
          }
          else
          {
             OMSp_managed_linux.OMSpWrapper.Object.__Internal** ptr = (OMSp_managed_linux.OMSpWrapper.Object.__Internal**) obj;
             OMSp_managed_linux.OMSpWrapper.Object.__Internal** wptr = ptr;
             
             objects = new Siemens.Automation.OMSPlus.Managed.Object[count];
             for (int i = 0; i < count; i++)
             {
                 OMSp_managed_linux.OMSpWrapper.Object wobj = 
                     OMSp_managed_linux.OMSpWrapper.Object.__CreateInstance(
                         **wptr,false);
                 OMSp_managed_linux.OMSpWrapper.Object.DeleteUnmanagedObject((IntPtr)(*wptr));
                 objects[i] = new Siemens.Automation.OMSPlus.Managed.Object(wobj);
                  // Casting to void** before adding 1 moves the pointer forward by one pointer
                  // width to the next entry.
                  OMSp_managed_linux.OMSpWrapper.Object.__Internal** tmp =(OMSp_managed_linux.OMSpWrapper.Object.__Internal**) ((void**) wptr + 1);
                  wptr = tmp;
             }
          }
          return e;
      }
  }
  [Serializable]
  public class SubscriptionReferenceIterator:IDisposable
  {
      //members
      [NonSerialized]
      private OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator m_iter_ref;
      private SubscriptionAttributeReference m_sar;
      /// <summary>
      /// True when Current must read the wrapper again. It starts true, so the first Current
      /// performs a read.
      /// </summary>
      private bool m_dirty = true;
      
      internal SubscriptionReferenceIterator(OMSp_managed_linux.OMSpWrapper.SubscriptionReferenceIterator iter)
      {
          m_iter_ref = iter;
      }

      public void Dispose()
      {
          Dispose(true);
          GC.SuppressFinalize(this);
      }

      /// <summary>
      /// The wrapper iterator is disposed on both paths. The cached reference is released only when
      /// disposing is true, so the finalizer never touches that other managed object.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
          if ( m_iter_ref != null )
          {
              m_iter_ref.Dispose(disposing);
              m_iter_ref = null;
          }
          if ( disposing )
          {
              _reset();
          }
      }

      ~SubscriptionReferenceIterator()
      {
          Dispose(false);
      }

      /// <summary>
      /// Resets the wrapper iterator and disposes the cached reference.
      /// </summary>
      public void Cleanup()
      {
          m_iter_ref.Cleanup();
          _reset();
      }

      public void Next()
      {
          m_iter_ref.Next();
          m_dirty = true;
      }

      /// <summary>
      /// Returns the cached reference until Next or AdvanceNextTransmitted marks it stale. A stale
      /// read disposes the old reference first, so a reference from an earlier Current loses its
      /// wrapper once the iterator moves and Current is read again. When the wrapper reports no
      /// current element, the result is null.
      /// </summary>
      public SubscriptionAttributeReference Current
      {
          get
          {
              if (!m_dirty) return m_sar;
              _reset();
              OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference war = new OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference();
              if (m_iter_ref.Current(war))
              {
                  m_sar = new SubscriptionAttributeReference(war);
              }
              else
              {
                  war.Dispose();
              }
              m_dirty = false;
              return m_sar;
          }
      }
      public void AdvanceNextTransmitted(bool reset)
      {
          m_iter_ref.AdvanceNextTransmitted(reset);
          m_dirty = true;
      }
      
      /// <summary>
      /// Disposes the wrapper behind the cached reference and detaches it, leaving the old object
      /// without a wrapper.
      /// </summary>
      private void _reset()
      {
          if (m_sar != null)
          {
                m_sar.WrapperObject.Dispose();
                m_sar.WrapperObject = null;
                m_sar = null;
          }
      }
      
  }//class SubscriptionReferenceIterator
  
  
  [Serializable]
  public class SubscriptionAttributeReference
  {
      //members
      [NonSerialized]
      private OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference m_ref_ptr;
     
      internal SubscriptionAttributeReference(OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference wsar)
      {
          m_ref_ptr = wsar;  
      }
    
      /// <summary>
      /// The setter lets the iterator clear this after disposing the wrapper.
      /// </summary>
      internal OMSp_managed_linux.OMSpWrapper.SubscriptionAttributeReference WrapperObject
      {
          get
          {
              return m_ref_ptr;
          }
          set
          {
              m_ref_ptr = value;
          }
      }
      public Error getHandle(ref UInt32 handle)
      {
          return new Error (m_ref_ptr.GetHandle(ref handle ));
      }
      public UInt64 getUserId()
      {
          return m_ref_ptr.UserId;
      }
      public byte getObjectState()
      {
          return m_ref_ptr.ObjectState;
      }
      
      public byte getAccessResult()
      {
          return m_ref_ptr.AccessResult;
      }
      public Rid getTargetRID()
      {
          return new Rid(m_ref_ptr.TargetRID);
      }
      public Aid getTargetAID()
      {
          return new Aid(m_ref_ptr.TargetAID);
      }

      /// <summary>
      /// Returns null when the wrapper gives no address. Otherwise it copies nr elements and frees
      /// the native array through the same ReleaseTargetAddress that Subscription uses.
      /// </summary>
      public unsafe UInt32[] getTargetAddress()
      {
          UInt32 nr = 0;
          UInt32* addr = m_ref_ptr.GetTargetAddress(ref nr);
          if ((IntPtr)addr == IntPtr.Zero) return null;
          UInt32* tAddress = addr;
          UInt32[] address = new UInt32[nr];
          for (int i = 0;i < nr;i++) address[i] = tAddress[i];
  
          OMSp_managed_linux.OMSpWrapper.Subscription.ReleaseTargetAddress((IntPtr)addr);
          return address;
     }

      /// <summary>
      /// On failure value stays as passed, and the new wrapper value is disposed.
      /// </summary>
      public Error getTargetValue(ref Value value)
      {
          OMSp_managed_linux.OMSpWrapper.Value w = new OMSp_managed_linux.OMSpWrapper.Value();
          long er =  m_ref_ptr.GetTargetValue(w);
          Error e = new Error(er);
          if (e.Succeeded)
          {
              value = new Value(w);
          }
          else
          {
              w.Dispose();
          }
          return e;
      }
      /// <summary>
      /// access_result's flags are copied into a local byte, and its address goes to the wrapper.
      /// The byte is written back whatever the result, so access_result shows what the wrapper left
      /// in it even on failure.
      /// </summary>
      public unsafe Error getTargetValueTS(ref Bitset8 access_result, 
                                           ref Value target_value)
    {
        OMSp_managed_linux.OMSpWrapper.Value w = new OMSp_managed_linux.OMSpWrapper.Value();
        byte v = access_result.Flags;
        byte* ptr = &v;
        long er = m_ref_ptr.GetTargetValueTS(ptr, w);
        Error e = new Error(er);
        if (e.Succeeded)
        {
            target_value = new Value(w);
        }
        else
        {
            w.Dispose();
        }
        access_result.Flags = v;
        return e;
    }
      public void SetFlagTransmitted(bool newTransmittedFlag)
      {
          m_ref_ptr.FlagTransmitted = newTransmittedFlag;
      }
      public bool GetFlagTransmitted()
      {
          return m_ref_ptr.FlagTransmitted;
      }
      /// <summary>
      /// The reset argument is passed through to the wrapper's GetFlagTransmitted.
      /// </summary>
      public bool GetFlagTransmitted(bool reset)
      {
          return m_ref_ptr.GetFlagTransmitted(reset);
      }
  }// SubscriptionAttributeReference


} // namespace
