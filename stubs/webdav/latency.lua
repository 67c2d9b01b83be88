-- Loopback WebDAV stand-in (see webdav.conf): holds every request for 20 ms before it is handled, as a network would.
-- Answered at once over loopback, Mono's HttpWebRequest now and then closes the connection on the response before it
-- has taken in that its own write (request headers or body) finished, and fails the request ("Operation aborted").
function latency(r)
    r.usleep(20000)
    return apache2.DECLINED
end
