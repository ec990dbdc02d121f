// Stand-in for the company's web server (http://dratavan.example/): a small HTTP server on this machine
// that answers GET with the file of the same path under its folder. The game reaches it through the proxy
// setting, so the URLs in the code stay as they are: set WebRequest.DefaultWebProxy to Proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class DratavanServer {
  private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
  private readonly string folder;

  public DratavanServer(string folder) {
    this.folder = folder;
    listener.Start();
    new Thread(Serve) { IsBackground = true }.Start();
  }

  public WebProxy Proxy {
    get { return new WebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port); }
  }

  private void Serve() {
    while (true) {
      using (TcpClient client = listener.AcceptTcpClient())
      using (NetworkStream stream = client.GetStream()) {
        StreamReader request = new StreamReader(stream);
        string file = Path.Combine(folder, new Uri(request.ReadLine().Split(' ')[1]).AbsolutePath.TrimStart('/'));
        while (request.ReadLine() != "") { }
        byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
        string status = File.Exists(file) ? "200 OK" : "404 Not Found";
        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
      }
    }
  }
}
