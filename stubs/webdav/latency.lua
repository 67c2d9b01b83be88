-- Loopback WebDAV stand-in (see webdav.conf): holds a PUT that carries a body for 20 ms before it is handled, as a
-- network would. Answered at once over loopback, Mono's HttpWebRequest now and then closes the connection on the
-- response before it has taken in that its own body write finished, and fails the PUT ("Operation aborted").
function latency(r)
    local length = tonumber(r.headers_in["Content-Length"] or "0") or 0
    if r.method == "PUT" and length > 0 then
        local start = os.clock()
        while os.clock() - start < 0.02 do end
    end
    return apache2.DECLINED
end
