/*
 * Downloads one URL through the given proxy into a file, copying the body in chunks of up to 8192
 * bytes and raising ProgressChanged after each chunk is written. The constructor builds a private
 * HttpClient, StartDownload performs the whole transfer once awaited, and Dispose releases the
 * client, so the object is disposed after the download ends.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace WebLauncher
{
    /// <summary>
    /// Streams one URL into a file and reports the progress while it goes.
    /// </summary>
    public class HttpClientDownloadWithProgress : IDisposable
    {
        private readonly string _downloadUrl;
        private readonly string _destinationFilePath;
        private readonly HttpClient _httpClient;

        /// <summary>
        /// totalFileSize is null when the response has no Content-Length, and progressPercentage is
        /// then null as well.
        /// </summary>
        public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);

        public event ProgressChangedHandler? ProgressChanged;

        public HttpClientDownloadWithProgress(string downloadUrl, string destinationFilePath, WebProxy proxy)
        {
            _downloadUrl = downloadUrl;
            _destinationFilePath = destinationFilePath;
            // The handler belongs to this HttpClient and is released with it in Dispose.
            _httpClient = new HttpClient(new HttpClientHandler { Proxy = proxy, UseProxy = true });
        }

        public async Task StartDownload()
        {
            // ResponseHeadersRead completes once the headers arrive, so the body is streamed in
            // chunks instead of being buffered whole in memory.
            using (var response = await _httpClient.GetAsync(_downloadUrl, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
            {
                // Throws before the file exists, so a failed request leaves nothing behind.
                response.EnsureSuccessStatusCode();
                long? totalFileSize = response.Content.Headers.ContentLength;

                using (var contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                using (var fileStream = new FileStream(_destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true))
                {
                    var buffer = new byte[8192];
                    long totalBytesDownloaded = 0;
                    int bytesRead;
                    // A read may return fewer bytes than the buffer holds, so only bytesRead bytes
                    // are written; 0 marks the end of the stream.
                    while ((bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                    {
                        await fileStream.WriteAsync(buffer, 0, bytesRead).ConfigureAwait(false);
                        totalBytesDownloaded += bytesRead;
                        // For example, 4096 of 10000 bytes gives 40.96. With an unknown or zero
                        // length the comparison is false, so the percentage is null and nothing is
                        // divided by zero.
                        double? progressPercentage = totalFileSize > 0 ? Math.Round((double)totalBytesDownloaded / totalFileSize.Value * 100, 2) : null;
                        // Because of ConfigureAwait(false), this can run on a pool thread, so
                        // handlers that touch a window must hand the update to that window's
                        // thread.
                        ProgressChanged?.Invoke(totalFileSize, totalBytesDownloaded, progressPercentage);
                    }
                }
            }
        }

        public void Dispose()
        {
            _httpClient.Dispose();
        }
    }
}
