using UnityEngine;

/**
 * This interface provides the means to receive callbacks for TapjoyEvents.
 * 
 * @see <a href="https://wiki.tapjoy.com/display/TAPJOY/Sending+and+Receiving+Events">Sending and Receiving Events</a>
 */
public interface ITapjoyEvent
{
    /** Called when the content for the placement was downloaded and is ready.
     * 
     * @param tapjoyEvent Tapjoy event object used to asynchronously receive the result of this operation
     * @param contentIsAvailable Indicates if the content was available to show
     */
    void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);
    
    /** Called if the download of the content for placement was not successful
     * 
     * @param tapjoyEvent Tapjoy event object used to asynchronously receive the result of this operation
     * @param error Error code
     */
    void SendEventFailed(TapjoyEvent tapjoyEvent, string error);
    
    /** Called once the event is ready to display content
     * 
     * @param tapjoyEvent Tapjoy event object used to asynchronously receive the result of this operation
     * @param status Status code
     */
    void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
    
    /** Called when the event is displaying content. The app can track by using this method if tapjoy content is showing on the screen. 
     * 
     * @param tapjoyEvent Tapjoy event object used to asynchronously receive the result of this operation
     */
    void ContentDidAppear(TapjoyEvent tapjoyEvent);
    
    /** Called when the event content is going off the screen. 
     * 
     * @param tapjoyEvent Tapjoy event object used to asynchronously receive the result of this operation
     */
    void ContentDidDisappear(TapjoyEvent tapjoyEvent);
    
    /** Called when the event wants to perform an action; for example finished downloading a video. */
    void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);
}
